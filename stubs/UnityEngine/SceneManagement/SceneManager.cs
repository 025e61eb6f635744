// Stand-in for UnityEngine.SceneManagement: scenes are built by the builders the host registers
// (Engine.RegisterScene); LoadScene happens at the next frame, LoadSceneAsync on a later frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public partial struct Scene
	{
		readonly Engine.SceneData data;
		readonly string sceneName;
		internal Scene(Engine.SceneData data, string name) { this.data = data; sceneName = name; }
		internal Engine.SceneData Data { get { return data; } }
		public string name { get { return sceneName; } }
		public bool isLoaded { get { return data != null && data.loaded; } }
		public static bool operator ==(Scene a, Scene b) { return a.data == b.data; }
		public static bool operator !=(Scene a, Scene b) { return a.data != b.data; }
		public override bool Equals(object o) { return o is Scene s && s == this; }
		public override int GetHashCode() { return data == null ? 0 : data.handle; }
	}

	public static partial class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.QueueLoad(sceneName, mode, true); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.QueueLoad(sceneName, mode, false); }
		public static Scene GetActiveScene() { var d = Engine.activeScene; return d == null ? new Scene(null, null) : new Scene(d, d.name); }
		public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; Engine.activeScene = scene.Data; return true; }
		public static Scene GetSceneByName(string name) { var d = Engine.scenes.LastOrDefault(s => s.name == name); return d == null ? new Scene(null, name) : new Scene(d, d.name); }
		public static bool UnloadScene(string sceneName) { return Engine.Unload(Engine.scenes.LastOrDefault(s => s.name == sceneName)); }
	}
}
