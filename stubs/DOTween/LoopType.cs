// Stand-in for DOTween (DG.Tweening.LoopType): how a looping tween begins each new loop.
namespace DG.Tweening
{
	public enum LoopType
	{
		Restart,
		Yoyo,
		Incremental
	}
}
