namespace Zendenor.Resources
{
	/// <summary>
	/// Loads an asset by folder and name.
	/// </summary>
	public interface IResourcesManager
	{
		UnityEngine.Object Load(string path, string name);
	}
}
