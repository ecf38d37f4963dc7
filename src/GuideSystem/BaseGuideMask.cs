/*
 * Base class for the guide overlay that GuideManager enables, points at each step and polls
 * through isFading. Awake connects the optional skip button to PassGuide.
 */
using UnityEngine;

namespace GuideSystem
{
    public abstract class BaseGuideMask : MonoBehaviour
    {
        public UIButton passGuide;
        public bool isFading { get; protected set; }
        /// <summary>
        /// The base sorting order for highlighted nodes. BaseGuidePoint adds to it the number of
        /// nodes it has already highlighted.
        /// </summary>
        public int _HightLightOrderLayer;
        public abstract void ToggleEnable(bool visible);
        public abstract void SetTarget(BaseGuidePoint target);
        protected virtual void Awake()
        {
            if (passGuide)
            {
                passGuide.onClick.AddListener(MonoSingleton<GuideManager>.Instance.PassGuide);
            }
        }
    }
}
