namespace GuideSystem
{
    /// <summary>
    /// A guide step that ends when its button is clicked.
    /// </summary>
    public class ClickGuidePoint : BaseGuidePoint
    {
        public UIButton _ClickTarget;

        public override void OnStartGuide()
        {
            base.OnStartGuide();
            _ClickTarget.onClick.AddListener(Next);
        }

        public override void OnLeaveForNextGuide()
        {
            _ClickTarget.onClick.RemoveListener(Next);
            base.OnLeaveForNextGuide();
        }
    }
}
