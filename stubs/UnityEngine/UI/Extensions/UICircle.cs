// Stand-in for the Unity UI Extensions add-on (UnityEngine.UI.Extensions.UICircle): a UI circle (nothing is
// drawn).
namespace UnityEngine.UI.Extensions
{
	public class UICircle : Graphic
	{
	}
}
