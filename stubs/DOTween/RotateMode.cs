// Stand-in for DOTween (DG.Tweening.RotateMode): the one rotate mode the game uses (add around the local axes).
namespace DG.Tweening
{
	public enum RotateMode
	{
		LocalAxisAdd
	}
}
