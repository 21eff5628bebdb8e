// A plain stand-in for Unity's scene manager: a scene is a name, and loading one drops the live objects.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene() => active;

		/// <summary>
		/// Begins a new scene: the live objects are dropped.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			GameObject.live.Clear();
			active.name = sceneName;
		}
	}
}
