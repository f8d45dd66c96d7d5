// Stand-in for Unity's scene manager. There are no scene files: LoadScene takes effect at the end
// of the frame, destroying the objects not kept by DontDestroyOnLoad, and raises sceneLoaded so
// that a host can build the new scene.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		internal static string active = "";

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => new Scene { name = active };
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

		internal static void Clear() => sceneLoaded = null;
		internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
	}
}
