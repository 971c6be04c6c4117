// Stand-in for DOTween (DG.Tweening.Core.DOTweenComponent): the hidden component whose Update moves every live tween.
using UnityEngine;

namespace DG.Tweening.Core
{
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update();
		}
	}
}
