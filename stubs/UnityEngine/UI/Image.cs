// Stand-in for the Unity engine (UnityEngine.UI.Image): a UI image.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }

		public void SetNativeSize()
		{
		}
	}
}
