// Stand-in for DOTween (DG.Tweening.Ease): the ease curves the game names; OutQuad is the default of every tween.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InSine,
		InQuad,
		OutQuad,
		InOutCubic,
		InBack,
		OutBack
	}
}
