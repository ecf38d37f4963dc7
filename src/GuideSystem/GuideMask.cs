using UnityEngine;

namespace GuideSystem
{
    /// <summary>
    /// The mask over the screen during a guide: a panel with the skip button, shown or hidden as a
    /// whole, and a short fade each time it moves to a new point.
    /// </summary>
    public class GuideMask : BaseGuideMask
    {
        private const float _FadeTime = 0.3f;
        private GameObject _Panel;
        private float _FadeEnd;

        protected override void Awake()
        {
            _Panel = new GameObject("Panel", typeof(RectTransform));
            _Panel.transform.SetParent(transform);
            var skip = new GameObject("PassGuide", typeof(RectTransform));
            skip.transform.SetParent(_Panel.transform);
            passGuide = skip.AddComponent<UIButton>();
            _HightLightOrderLayer = 100;
            _Panel.SetActive(false);
            base.Awake();
        }

        public override void ToggleEnable(bool visible)
        {
            _Panel.SetActive(visible);
        }

        public override void SetTarget(BaseGuidePoint target)
        {
            _FadeEnd = Time.time + _FadeTime;
            isFading = true;
        }

        private void Update()
        {
            if (isFading && Time.time >= _FadeEnd)
            {
                isFading = false;
            }
        }
    }
}
