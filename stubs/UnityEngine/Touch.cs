// Stand-in for the Unity engine (UnityEngine.Touch): a finger on the screen (Input has none).
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}
}
