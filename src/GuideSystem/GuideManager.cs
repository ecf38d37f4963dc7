/*
 * Queues guide requests and runs one guide group at a time as a coroutine. Requests are checked
 * against saved completion data when queued, and Update starts the next one only while no guide is
 * active. The coroutine walks the group's points in order, waiting for Next or PassGuide after
 * each step and then for the mask to stop fading. At the end, it saves the group's last order as
 * completed and raises completion events. Init must run before any request, because it creates the
 * queue and finds the mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
namespace GuideSystem
{
    public class GuideRequest
    {
        public GuideGroupID _GuideID;
        public Action _OnExitGuide;
        /// <summary>
        /// Steps with a lower order are skipped, and int.MinValue means starting from the first
        /// step.
        /// </summary>
        public int _MinOrder = int.MinValue;
        public GuideRequest(GuideGroupID guideID)
        {
            _GuideID = guideID;
        }
    }
    public class GuideManager : MonoSingleton<GuideManager>
    {
        /// <summary>
        /// Pending requests. Update only dequeues while currentGuideID is Null, so a new guide
        /// starts only when none is running.
        /// </summary>
        Queue<GuideRequest> _GuideLoop;
        /// <summary>
        /// Set by Next or PassGuide to release the wait on the current step.
        /// </summary>
        bool _nextGuideFlag = false;
        /// <summary>
        /// Set by PassGuide so the loop stops after the current step.
        /// </summary>
        bool _FinishFlag = false;

        /// <summary>
        /// Controls whether completion data is saved when the loop ends. PassGuide(false) clears
        /// it, so a skipped guide can run again later.
        /// </summary>
        bool _SetCompleteFlag = false;

        #region 成员
        public BaseGuideMask _mask { get; private set; }
        BaseGuidePoint[] targets;
        public Action onExitGuide;
        int currentMinOrder;
        public GuideGroupID currentGuideID { get; private set; }
        BaseGuidePoint currentGuide { get; set; }
        public bool IsGuiding => this.currentGuideID != GuideGroupID.Null;
        #endregion
        #region 公开方法
        public void Init()
        {
            _mask = FindObjectOfType<BaseGuideMask>();
            currentGuideID = GuideGroupID.Null;
            _GuideLoop = new Queue<GuideRequest>();
        }

        /// <summary>
        /// True when any completion data has been saved for the group, whether for all of it or
        /// only part.
        /// </summary>
        public bool HasGuide(GuideGroupID guideID)
        {
            if (string.IsNullOrEmpty(Singleton<LocalDataCtrl>.Instance._GameSettings.Get(guideID.ToString())))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A group with no saved data can always run, and one saved as "Complete" never can.
        /// Otherwise it runs only if its first enabled point has an order above the saved
        /// LastCompleteOrder: a saved 3 with a first point of 5 allows it, but a first point of 3
        /// does not. Returns false when no point of the group is enabled.
        /// </summary>
        public bool CheckCanGuide(GuideGroupID guideID)
        {
            var guideString = Singleton<LocalDataCtrl>.Instance._GameSettings.Get(guideID.ToString());
            if (string.IsNullOrEmpty(guideString))
            {
                return true;
            }
            if (guideString == "Complete")
            {
                return false;
            }
            var targets = BaseGuidePoint.FindGroup(guideID);
            if (targets == null || targets.Length == 0){
                return false;
            }
            var guideOrder = targets[0]._order;
            var completeData = JsonUtility.FromJson<GuideCompleteData>(guideString);
            return completeData.LastCompleteOrder < guideOrder;
        }

        public bool StartGuide(GuideGroupID guideID)
        {
            return StartGuide(new GuideRequest(guideID));
        }

        /// <summary>
        /// Starts from this point's order, skipping earlier steps of the group.
        /// </summary>
        public bool StartGuide(BaseGuidePoint guidePoint)
        {
            var request = new GuideRequest(guidePoint._guideGroupID);
            request._OnExitGuide = null;
            request._MinOrder = guidePoint._order;
            return StartGuide(request);
        }

        /// <summary>
        /// Checked here and checked again when the request is dequeued, because enabled points and
        /// saved data can change while it waits.
        /// </summary>
        public bool StartGuide(GuideRequest request)
        {
            if (!CheckCanGuide(request._GuideID))
            {
                return false;
            }
            _GuideLoop.Enqueue(request);
            return true;
        }

        /// <summary>
        /// currentGuideID is set only if the second check passes. Otherwise the request is dropped,
        /// and Update can take the next one on a later frame.
        /// </summary>
        void _StartGuide(GuideGroupID guideID)
        {
            if (!CheckCanGuide(guideID))
                return;
            this.currentGuideID = guideID;
            targets = BaseGuidePoint.FindGroup(this.currentGuideID);
            StartCoroutine(GuideLoop());

        }
        IEnumerator GuideLoop()
        {
            // With no points, the guide still finishes, raising GuideCompleteAll and clearing
            // currentGuideID.
            if (this.targets.Length > 0)
            {
                yield return IExcuteGuidePoints();
            }
            OnFinishGuide();
        }

        IEnumerator IExcuteGuidePoints()
        {

            if (this.targets == null || this.targets.Length == 0)
            {
                yield break;
            }
            // The flags are reset for each run. _SetCompleteFlag defaults to true, so a guide that
            // finishes normally is saved.
            _nextGuideFlag = false;
            _FinishFlag = false;
            _SetCompleteFlag = true;
            _mask.ToggleEnable(true);
            foreach (var target in targets)
            {
                if (target._order < currentMinOrder)
                {
                    continue;
                }
                currentGuide = target;
                _mask.SetTarget(target);
                // Reparenting under the mask and moving to the last sibling draws the step above
                // the mask's other children.
                target.transform.SetParent(_mask.transform);
                target.transform.SetAsLastSibling();
                target.OnStartGuide();
                yield return new WaitUntil(() => _nextGuideFlag);
                target.OnLeaveForNextGuide();
                // The step is deactivated after leaving, which also removes it from the enabled
                // list through OnDisable.
                target.gameObject.SetActive(false);
                _nextGuideFlag = false;
                // Waits for the mask's fade to finish before reporting the step as done.
                yield return new WaitUntil(() => !_mask.isFading);
                EventCentre.Broadcast<GuideCompleteStepArgs>(GameEventType.GuideCompleteStep, new GuideCompleteStepArgs(currentGuideID, target._order));
                // PassGuide also sets _nextGuideFlag, so a skip ends the current wait and exits
                // here after that step's event has been raised.
                if (_FinishFlag)
                {
                    break;
                }
            }
            if (_SetCompleteFlag)
            {
                var completeData = new GuideCompleteData();
                completeData.GuideID = this.currentGuideID.ToString();
                // Saves the order of the group's last point even when the guide was skipped early
                // or started past some steps. CheckCanGuide then refuses the group unless a point
                // with a higher order is enabled.
                completeData.LastCompleteOrder = this.targets[this.targets.Length - 1]._order;
                Singleton<LocalDataCtrl>.Instance._GameSettings.Set(this.currentGuideID.ToString(), JsonUtility.ToJson(completeData));
                Singleton<LocalDataCtrl>.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// The exit callback is cleared after one use. The guide ID is broadcast before being reset
        /// to Null, and the reset lets Update start the next request.
        /// </summary>
        void OnFinishGuide()
        {
            if (this.onExitGuide != null)
            {
                this.onExitGuide.Invoke();
                this.onExitGuide = null;
            }
            EventCentre.Broadcast<GuideCompleteAllArgs>(GameEventType.GuideCompleteAll, new GuideCompleteAllArgs(currentGuideID));
            this.currentGuideID = GuideGroupID.Null;
            _mask.ToggleEnable(false);
        }

        public void Next()
        {
            _nextGuideFlag = true;
        }
        public void PassGuide()
        {
            PassGuide(true);
        }
        public void PassGuide(bool setComplete)
        {
            _FinishFlag = true;
            _nextGuideFlag = true;
            _SetCompleteFlag = setComplete;
            Debug.Log(string.Format("跳过引导 , complete = {0}", setComplete));
        }
        public void SetPassGuideButtonVisible(bool visible)
        {
            if (this._mask.passGuide != null)
            {
                this._mask.passGuide.gameObject.SetActive(visible);
            }
            else
            {
                Debug.LogError("Not find pass guide btn");
            }
        }
        #endregion

        /// <summary>
        /// Starts at most one request per frame.
        /// </summary>
        void Update()
        {
            if (this.currentGuideID == GuideGroupID.Null && _GuideLoop != null && _GuideLoop.Count > 0)
            {
                var request = _GuideLoop.Dequeue();
                if (request != null)
                {
                    this.onExitGuide = request._OnExitGuide;
                    this.currentMinOrder = request._MinOrder;
                    _StartGuide(request._GuideID);
                }
            }
        }
    }



    [System.Serializable]
    public class GuideCompleteData
    {
        public string GuideID;
        public int LastCompleteOrder;
    }
}
