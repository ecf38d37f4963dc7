/*
 * Describes hand tips. A click tip targets either a Transform or a GameObject name, which
 * HandTipCtrl looks up when it shows the tip.
 */
using UnityEngine;

namespace GuideSystem
{
	public abstract class HandTipInfo
	{
	}

	public class ClickHandTipInfo : HandTipInfo
	{
		private const float _DefaultDuration = 2f;

		public string _ClickTargetName;
		public Transform _ClickTarget { get; private set; }
		public float _Duration { get; private set; }

		public ClickHandTipInfo(Transform clickTarget, float duration = _DefaultDuration)
		{
			this._ClickTarget = clickTarget;
			_ClickTargetName = this._ClickTarget?.name;
			// Negative durations become 0, and the default duration is 2 seconds.
			this._Duration = Mathf.Max(0, duration);
		}

		public ClickHandTipInfo(string clickTarget, float duration = _DefaultDuration)
		{
			this._ClickTargetName = clickTarget;
			this._Duration = Mathf.Max(0, duration);
		}

	}
}
