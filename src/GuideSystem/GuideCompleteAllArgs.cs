/*
 * Event payload carrying one GuideGroupID, which the constructor stores without checking its
 * value.
 */
using GameEventSystem;

namespace GuideSystem
{
    public class GuideCompleteAllArgs : IGameEventArgs
    {
        public GuideGroupID _GuideID;

        public GuideCompleteAllArgs(GuideGroupID guideID)
        {
            _GuideID = guideID;
        }
    }
}
