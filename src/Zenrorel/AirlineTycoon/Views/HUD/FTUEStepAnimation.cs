using Zendenor.Core;
using DG.Tweening;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// Pulses a tutorial step's hint while the step is shown.
	/// </summary>
	public class FTUEStepAnimation : ZendenorBaseMonoBehaviour
	{
		public void Play()
		{
			transform.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
		}

		public void Stop()
		{
			DOTween.Kill(transform);
			transform.localScale = Vector3.one;
		}
	}
}
