// Stand-in for the Unity UI Extensions add-on (UnityEngine.UI.Extensions.UILineRenderer): a UI line through
// points (nothing is drawn).
namespace UnityEngine.UI.Extensions
{
	public class UILineRenderer : Graphic
	{
		public Vector2[] Points { get; set; }
	}
}
