/*
 * Marks one step of a guide group and raises chosen UI nodes above the guide overlay while that
 * step is shown. Enabled points register in a static list, and FindGroup returns a group's steps
 * from that list, sorted by _order, for GuideManager to run. When a step starts, it highlights
 * each preset node by activating it and adding an override-sorting Canvas, plus a GraphicRaycaster
 * when the step is interactive. When the step is left, those components are removed and each
 * node's previous active state is restored. Subclasses call Next to let GuideManager advance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace GuideSystem
{
    public abstract class BaseGuidePoint : MonoBehaviour
    {
        public GuideGroupID _guideGroupID;
        public int _order;
        public bool _showSkip;
        public bool _hightLightInteractable = true;
        /// <summary>
        /// Holds only points whose component is currently enabled, so a point that is inactive when
        /// a guide starts is not part of its group.
        /// </summary>
        public static List<BaseGuidePoint> _EnableGuidePoints { get; private set; }
        public UnityEvent _OnStartGuide;
        public UnityEvent _OnLeaveForNextGuide;

        [SerializeField]
        protected List<RectTransform> hightLightWhenGuide = new List<RectTransform>();
        Dictionary<RectTransform, GuideHightlight> _HightLightDic = new Dictionary<RectTransform, GuideHightlight>();

        static BaseGuidePoint()
        {
            _EnableGuidePoints = new List<BaseGuidePoint>();
        }
        public static BaseGuidePoint[] FindGroup(GuideGroupID ID)
        {
            // Sorted by ascending _order. Points with equal order keep their list order, because
            // OrderBy is stable.
            return _EnableGuidePoints.Where(x => x._guideGroupID == ID).OrderBy(x => x._order).ToArray();
        }
        public virtual void OnStartGuide()
        {
            SetHighLightAllOn();
            MonoSingleton<GuideManager>.Instance.SetPassGuideButtonVisible(_showSkip);
            _OnStartGuide?.Invoke();
        }
        public virtual void OnLeaveForNextGuide()
        {
            SetHighLightAllOff();
            _OnLeaveForNextGuide?.Invoke();
        }
        protected void Next()
        {
            MonoSingleton<GuideManager>.Instance.Next();
        }
        public void AddHightLightToPreset(RectTransform target)
        {
            if (!hightLightWhenGuide.Contains(target))
            {
                hightLightWhenGuide.Add(target);
            }
        }
        protected void SetHighLightAllOn()
        {
            foreach (var item in hightLightWhenGuide)
            {
                SetHighLightOn(item);
            }
        }
        /// <summary>
        /// Each newly highlighted node gets the mask's base order plus the number already
        /// highlighted. For example, a base of 100 gives 100, 101 and 102 in preset order, so later
        /// nodes draw above earlier ones.
        /// </summary>
        protected void SetHighLightOn(RectTransform target)
        {
            //当前状态下的节点的层级L
            int currentOrder = _HightLightDic.Count;
            if (null == target)
            {
                Debug.LogError("发现引导高亮节点为空值，请检查");
                return;
            }
            // Nodes that are already highlighted are skipped, so their saved previous active state
            // is not overwritten with the forced true.
            if (_HightLightDic.ContainsKey(target))
            {
                return;
            }
            _HightLightDic[target] = new GuideHightlight();
            // The previous active state is captured before the node is forced active, so
            // SetHighLightOff can restore it.
            _HightLightDic[target]._IsActivePrev = target.gameObject.activeSelf;
            _HightLightDic[target]._GameObject = target.gameObject;
            target.gameObject.SetActive(true);
            //将节点的Canvas设置为override模式 ，并修改渲染层级L
            if (_HightLightDic[target]._canvas == null)
            {
                Canvas canvas = target.gameObject.AddComponent<Canvas>();
                _HightLightDic[target]._canvas = canvas;
                if (canvas == null)
                {
                    Debug.LogWarning("Add canvas for hight light guide failed ,please check");
                }
                else
                {
                    canvas.additionalShaderChannels = AdditionalCanvasShaderChannels.TexCoord1 | AdditionalCanvasShaderChannels.TexCoord2 | AdditionalCanvasShaderChannels.TexCoord3;
                    canvas.overrideSorting = true;
                    canvas.sortingOrder = MonoSingleton<GuideManager>.Instance._mask._HightLightOrderLayer + currentOrder;
                }
            }
            //如果是可交互的高亮节点，给该节点添加Raycaster用于检测交互事件
            if (_HightLightDic[target]._raycaster == null && _hightLightInteractable)
            {
                // A nested Canvas needs its own GraphicRaycaster to receive pointer events. When
                // _hightLightInteractable is false, the node is shown but cannot be clicked.
                _HightLightDic[target]._raycaster = target.gameObject.AddComponent<GraphicRaycaster>();
            }

        }
        protected void SetHighLightOff(RectTransform target)
        {
            if (null == target)
            {
                return;
            }
            if (_HightLightDic.ContainsKey(target))
            {
                // Restores the active state from before highlighting, then destroys the Canvas and
                // raycaster that were added.
                _HightLightDic[target]._GameObject.SetActive(_HightLightDic[target]._IsActivePrev);
                _HightLightDic[target].Destroy();
                _HightLightDic.Remove(target);
            }
        }
        protected void SetHighLightAllOff()
        {
            if (_HightLightDic == null)
            {
                return;
            }
            // Iterates over a copy because SetHighLightOff removes entries. Each key is recovered
            // from the stored GameObject.
            foreach (KeyValuePair<RectTransform, GuideHightlight> item in _HightLightDic.ToList())
            {
                SetHighLightOff(item.Value._GameObject.GetComponent<RectTransform>());
            }
            _HightLightDic.Clear();
        }
        /// <summary>
        /// Adding on enable and removing on disable keeps the static list matched to the active
        /// points.
        /// </summary>
        protected virtual void OnEnable()
        {
            _EnableGuidePoints.Add(this);
        }
        protected virtual void OnDisable()
        {
            _EnableGuidePoints.Remove(this);
        }
        private class GuideHightlight
        {
            public Canvas _canvas;
            public UnityEngine.UI.GraphicRaycaster _raycaster;
            public bool _IsActivePrev;
            public GameObject _GameObject;
            /// <summary>
            /// Removes only the components this class added. Object.Destroy takes effect at the end
            /// of the frame.
            /// </summary>
            public void Destroy()
            {
                if (_raycaster)
                {
                    GameObject.Destroy(_raycaster);
                }
                if (_canvas)
                {
                    GameObject.Destroy(_canvas);
                }
            }
        }
    }
}
