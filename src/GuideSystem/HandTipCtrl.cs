/*
 * Shows queued hand-pointer click tips one at a time, polled each frame through the PerFrame
 * event. A tip is shown only once its target can be found. It is hidden after its duration or on
 * the next left mouse click, both through the same named timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GuideSystem
{
	public class HandTipCtrl : BaseCtrl<HandTipCtrl>
	{
		Queue<HandTipInfo> _CurrentTips = new Queue<HandTipInfo>();
		HandTipInfo _Excuting;

		protected override void Initialize()
		{
		}

		protected override void OnGameStart()
		{
			EventCentre.AddListener(GameEventType.PerFrame_NoArgs, Update);
		}

		void Update()
		{
			//空闲判断是否 加载新的手势提示
			if (_Excuting == null && _CurrentTips.Count > 0)
			{
				// Only ClickHandTipInfo is shown. A tip whose target cannot be found yet stays at
				// the head of the queue and is retried on the next frame.
				var clickInfo = _CurrentTips.Peek() as ClickHandTipInfo;
				if (clickInfo != null && ShowHandTipClick(clickInfo))
				{
					_CurrentTips.Dequeue();
				}
			}
			//有点击就关闭
			if (_Excuting != null && Input.GetMouseButtonDown(0))
			{
				// A zero delay still goes through the timer, so the tip clears when that timer
				// fires.
				DelayHideExcutingTips(0f);
			}
		}

		public void AddTip(HandTipInfo info)
		{
			_CurrentTips.Enqueue(info);
		}

		public void AddClickTip(ClickHandTipInfo info)
		{
			_CurrentTips.Enqueue(info);
		}

		public bool ShowHandTipClick(ClickHandTipInfo info)
		{
			Transform clickTarget = info._ClickTarget;
			if (null == clickTarget)
			{
				// Falls back to a scene-wide search by name when no Transform was given or the
				// given one has been destroyed.
				var target = GameObject.Find(info._ClickTargetName);
				if (null != target)
				{
					clickTarget = target.transform;
				}
			}
			if (null == clickTarget)
			{
				return false;
			}
			UIRoot.Instance.ShowHandTipClick(clickTarget.position, info._Duration);
			_Excuting = info;
			DelayHideExcutingTips(info._Duration);
			return true;
		}

		void DelayHideExcutingTips(float delay)
		{
			MonoSingleton<TimerManager>.Instance.AddTimer("HandTipCtrl_DelayClearExcuting", delay, () =>
			{
				_Excuting = null;
				UIRoot.Instance.HideHandTip();
			});
		}
	}
}
