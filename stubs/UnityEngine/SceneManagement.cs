// A plain stand-in for Unity's scene manager: a scene is a name, and loading one drops the live objects.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene() => active;

		/// <summary>
		/// Begins a new scene: the live objects get OnDestroy and are dropped.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject g in GameObject.live) foreach (Component c in g.components) c.Call("OnDestroy");
			GameObject.live.Clear();
			active.name = sceneName;
		}
	}
}
