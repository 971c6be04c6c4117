// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager): loading a scene destroys every
// root object not kept by DontDestroyOnLoad, then builds the scene the host registered under that name
// (EngineLoop.RegisterScene); during a frame the load happens at the frame's end.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadSceneAsync(string sceneName)
		{
			EngineLoop.LoadScene(sceneName);
		}
	}
}
