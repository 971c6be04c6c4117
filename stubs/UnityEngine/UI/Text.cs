// Stand-in for the Unity engine (UnityEngine.UI.Text): a UI label.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
		public Font font { get; set; }
	}
}
