namespace Zendenor.Resources
{
	/// <summary>
	/// Loads prefabs through the engine's Resources.Load, the folder and the name joined.
	/// </summary>
	public class UnityResourcesManager : IResourcesManager
	{
		public UnityEngine.Object Load(string path, string name)
		{
			return UnityEngine.Resources.Load<UnityEngine.GameObject>(path + name);
		}
	}
}
