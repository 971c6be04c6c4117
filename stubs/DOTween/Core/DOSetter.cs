// Stand-in for DOTween (DG.Tweening.Core.DOSetter<T>): writes the value a DOTween.To tween moves.
namespace DG.Tweening.Core
{
	public delegate void DOSetter<in T>(T pNewValue);
}
