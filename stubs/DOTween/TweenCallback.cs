// Stand-in for DOTween (DG.Tweening.TweenCallback): the callback a tween calls when it completes.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
