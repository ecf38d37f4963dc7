/*
 * Event payload pairing a GuideGroupID with an int order; the constructor stores both unchecked.
 */
using GameEventSystem;

namespace GuideSystem
{
    public class GuideCompleteStepArgs : IGameEventArgs
    {
        public GuideGroupID _GuideID;
        public int _Order;

        public GuideCompleteStepArgs(GuideGroupID guideID, int order)
        {
            _GuideID = guideID;
            _Order = order;
        }
    }
}
