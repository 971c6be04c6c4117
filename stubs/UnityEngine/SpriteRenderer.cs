// Stand-in for the Unity engine (UnityEngine.SpriteRenderer): shows a sprite in the world (nothing is drawn).
namespace UnityEngine
{
	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
