// Stand-in for the Unity engine's runtime: the object registry, the MonoBehaviour lifecycle (called by
// reflection on whatever a class declares), coroutines, scene loading and the frame loop.
// The host (player/) registers one builder per scene name and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// Where everything the engine and the scripts print goes.
		public static TextWriter Out = Console.Out;
		public static bool DevelopmentBuild;
		public static bool QuitRequested;
		/// Runs once per frame after LateUpdate, for the tween stand-ins.
		public static event Action TweenUpdate;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> toStart = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> toDestroy = new List<(Object, float)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<SceneData> scenes = new List<SceneData>();
		static readonly List<AsyncOperation> loadQueue = new List<AsyncOperation>();
		static int nextSceneHandle = 1;
		internal const int DontDestroyHandle = -1;
		internal static SceneData activeScene;
		static SceneData buildingScene;
		static List<GameObject> pendingAwake;
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		internal partial class SceneData { public string name; public int handle; public bool loaded; }

		// ------------------------------------------------------------------ registry
		internal static void Register(GameObject g)
		{
			objects.Add(g);
			g.sceneHandle = buildingScene != null ? buildingScene.handle : activeScene != null ? activeScene.handle : 0;
		}
		public static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed && !IsAsset(g)).ToList(); }

		/// A prefab: an object kept outside every scene, never woken or found; Instantiate copies it into the scene.
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject g = new GameObject(name, components.Any(t => t == typeof(RectTransform)), false) { asset = true };
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) g.AddComponent(t);
			return g;
		}
		internal static bool IsAsset(GameObject g) { return g.transform.root.gameObject.asset; }

		internal static IEnumerable<GameObject> Subtree(GameObject root, bool includeInactive)
		{
			if (root.destroyed || (!includeInactive && !root.activeInHierarchy)) yield break;
			yield return root;
			foreach (Transform c in root.transform.children.ToList())
				foreach (GameObject g in Subtree(c.gameObject, includeInactive))
					yield return g;
		}

		internal static IEnumerable<Object> FindObjectsOfType(Type type)
		{
			foreach (GameObject g in AllObjects())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
					if (!c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabledFlag)) yield return c;
			}
		}

		/// GameObject.Find: an active object by name, or by a path "a/b/c" from a root.
		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject r in AllObjects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
				{
					Transform t = r.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		// ------------------------------------------------------------------ reflection helpers
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
			m = null;
			for (Type t = type; t != null && t != typeof(object) && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			if (m == null && args == 0)
				for (Type t = type; t != null && t != typeof(object) && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().All(p => p.IsOptional));
			methodCache[key] = m;
			return m;
		}

		/// Calls a lifecycle method if the object's class declares it; exceptions are logged as Unity does.
		internal static object Call(object target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null) return null;
			if (args.Length == 0 && m.GetParameters().Length > 0) args = m.GetParameters().Select(p => p.DefaultValue).ToArray();
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb && (name == "Start" || name.StartsWith("On")))
					StartCoroutine(mb, e);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
		}

		internal static void SendMessage(GameObject g, string methodName, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (Component c in g.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), methodName, 1);
				if (m != null) { found = true; Invoke(m, c, new[] { Convert(value, m.GetParameters()[0].ParameterType) }); continue; }
				m = FindMethod(c.GetType(), methodName, 0);
				if (m != null) { found = true; Invoke(m, c, new object[m.GetParameters().Length]); }
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		static object Convert(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			try { return System.Convert.ChangeType(v, t); } catch { return v; }
		}
		static void Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		// ------------------------------------------------------------------ lifecycle
		internal static Component AddComponent(GameObject g, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in r.Types)
					if (!t.IsAbstract && !typeof(Transform).IsAssignableFrom(t) && g.GetComponent(t) == null) AddComponent(g, t);
			Component c = (Component)Activator.CreateInstance(type, true);
			g.Attach(c);
			if (c is Behaviour b && buildingScene == null && pendingAwake == null && g.activeInHierarchy)
				Wake(b);
			return c;
		}

		static void Wake(Behaviour b)
		{
			if (b.destroyed || b.go == null || b.go.destroyed || IsAsset(b.go)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour) Call(b, "Awake");
				if (b.destroyed || !b.go.activeInHierarchy) return;
			}
			if (b.enabledFlag && !b.enabledCalled)
			{
				b.enabledCalled = true;
				if (b is MonoBehaviour) Call(b, "OnEnable");
				if (!b.started && !toStart.Contains(b)) toStart.Add(b);
			}
		}

		static void Sleep(Behaviour b)
		{
			if (b.enabledCalled)
			{
				b.enabledCalled = false;
				if (b is MonoBehaviour) Call(b, "OnDisable");
			}
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabledFlag == value) return;
			b.enabledFlag = value;
			if (b.go == null || !b.go.activeInHierarchy || buildingScene != null || pendingAwake != null) return;
			if (value) Wake(b); else Sleep(b);
		}

		internal static void SetActive(GameObject g, bool value)
		{
			if (g.activeSelfFlag == value) return;
			bool was = g.activeInHierarchy;
			g.activeSelfFlag = value;
			ActiveChanged(g, was);
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (was == now || buildingScene != null || pendingAwake != null) return;
			List<GameObject> sub = Subtree(g, true).ToList();
			foreach (GameObject o in sub)
			{
				if (now && !o.activeInHierarchy) continue;
				foreach (Component c in o.components.ToList())
				{
					if (!(c is Behaviour b)) continue;
					if (now) Wake(b);
					else
					{
						Sleep(b);
						if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
					}
				}
			}
		}

		internal static void Reparented(GameObject g)
		{
			if (g.transform.parent != null) g.sceneHandle = g.transform.parent.gameObject.sceneHandle;
		}

		// ------------------------------------------------------------------ instantiate & destroy
		internal static Object Instantiate(Object original, Transform parent, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject go ? go : ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent, false);
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			if (pendingAwake != null || buildingScene != null) { }
			else if (copy.activeInHierarchy)
				foreach (GameObject o in Subtree(copy, false).ToList())
					foreach (Component c in o.components.ToList())
						if (c is Behaviour b && o.activeInHierarchy) Wake(b);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.transform is RectTransform, true);
			g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g;
			Transform st = src.transform, t = g.transform;
			CopyEngineFields(st, t, typeof(Component));
			t.parentT = null; 
			map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(nc);
				if (c is Behaviour b) ((Behaviour)nc).enabledFlag = b.enabledFlag;
				map[c] = nc;
			}
			foreach (Transform child in st.children.ToList())
			{
				if (child.destroyed) continue;
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.parentT = t;
				t.children.Add(cg.transform);
				cg.sceneHandle = g.sceneHandle;
			}
			return g;
		}

		static void CopyEngineFields(object src, object dst, Type stopAt)
		{
			for (Type t = src.GetType(); t != null && t != stopAt; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.Name != "children" && f.Name != "parentT") f.SetValue(dst, f.GetValue(src));
		}

		/// Copies what Unity serializes (public or [SerializeField] fields; all fields of the engine's own
		/// components), pointing references inside the copied hierarchy at the copies.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engineType = src.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = src.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (!serialized && !(engineType || t.Assembly == typeof(Engine).Assembly)) continue;
					// Class instances and non-Object arrays or lists are copied as the same
					// reference, so the clone shares them with the original. Unity's serialization
					// gives the copy its own values.
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object r) ? r : v;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
				return c;
			}
			if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) c.Add(Remap(x, map));
				return c;
			}
			return v;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			toDestroy.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g) DestroyGameObject(g);
			else if (obj is Transform t) DestroyGameObject(t.gameObject);
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b)
			{
				if (b.go.activeInHierarchy) Sleep(b);
				if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
				if (b.awoken && b is MonoBehaviour) Call(b, "OnDestroy");
				toStart.Remove(b);
			}
			c.destroyed = true;
			c.go.components.Remove(c);
		}

		static void DestroyGameObject(GameObject g)
		{
			if (g.destroyed) return;
			List<GameObject> sub = Subtree(g, true).ToList();
			foreach (GameObject o in sub)
				foreach (Component c in o.components.ToList())
					if (c is Behaviour b && o.activeInHierarchy) Sleep(b);
			foreach (GameObject o in sub)
			{
				foreach (Component c in o.components.ToList())
				{
					if (c is MonoBehaviour mb) { StopCoroutines(mb, x => true); if (mb.awoken) Call(mb, "OnDestroy"); }
					if (c is Behaviour bb) toStart.Remove(bb);
					c.destroyed = true;
				}
				o.destroyed = true;
			}
			if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is GameObject go ? go : (target as Component)?.gameObject;
			if (g == null) return;
			if (g.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects."); return; }
			// This only marks the subtree so that Single loads skip it, and no scene is made for
			// it. Unity moves the object into a separate DontDestroyOnLoad scene.
			foreach (GameObject o in Subtree(g, true)) o.sceneHandle = DontDestroyHandle;
		}

		// ------------------------------------------------------------------ coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(x => x.Owner == owner && which(x)).ToList()) { c.Done = true; coroutines.Remove(c); }
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.Done || !coroutines.Contains(c)) continue;
				if (c.Ready(endOfFrame)) c.Step();
			}
			coroutines.RemoveAll(c => c.Done);
		}

		// ------------------------------------------------------------------ scenes
		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		internal static AsyncOperation QueueLoad(string name, LoadSceneMode mode, bool sync)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation { sceneName = name, mode = mode, sync = sync, queuedFrame = Time.frameCount };
			loadQueue.Add(op);
			return op;
		}

		/// Loads a scene at once: builds its objects, then wakes them, as Unity does after deserializing.
		public static void LoadNow(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject g in AllObjects().Where(o => o.sceneHandle != DontDestroyHandle && o.transform.parent == null).ToList())
					DestroyGameObject(g);
				foreach (SceneData s in scenes) s.loaded = false;
				scenes.Clear();
				coroutines.RemoveAll(c => c.Owner.destroyed);
			}
			SceneData d = new SceneData { name = name, handle = nextSceneHandle++ };
			scenes.Add(d);
			if (mode == LoadSceneMode.Single || activeScene == null || !scenes.Contains(activeScene)) activeScene = d;
			int before = objects.Count;
			SceneData outer = buildingScene;
			buildingScene = d;
			try { builders[name](); }
			finally { buildingScene = outer; }
			d.loaded = true;
			List<GameObject> created = objects.Skip(before).Where(o => !o.destroyed).ToList();
			foreach (GameObject g in created)
				foreach (Component c in g.components.ToList())
					if (c is Behaviour b && g.activeInHierarchy) Wake(b);
			int index = builders.Keys.ToList().IndexOf(name);
			foreach (GameObject g in AllObjects().Where(o => o.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToList())
					if (c is MonoBehaviour mb && mb.enabledFlag && !mb.destroyed) Call(mb, "OnLevelWasLoaded", index);
		}

		internal static bool Unload(SceneData d)
		{
			if (d == null || !scenes.Contains(d)) return false;
			foreach (GameObject g in AllObjects().Where(o => o.sceneHandle == d.handle && o.transform.parent == null).ToList())
				DestroyGameObject(g);
			scenes.Remove(d);
			d.loaded = false;
			if (activeScene == d) activeScene = scenes.FirstOrDefault(s => s.handle != DontDestroyHandle);
			return true;
		}

		// ------------------------------------------------------------------ frames
		/// Resets the whole engine: a fresh start of the app.
		public static void Reset()
		{
			objects.Clear(); toStart.Clear(); coroutines.Clear(); toDestroy.Clear();
			scenes.Clear(); loadQueue.Clear(); activeScene = null; QuitRequested = false;
			Time.Reset(); Input.Reset();
		}

		/// Runs one frame of the simulated step.
		public static void Frame()
		{
			Time.Advance();
			ProcessLoads();

			foreach (Behaviour b in toStart.ToList())
			{
				if (b.destroyed || !b.isActiveAndEnabled || b.started) continue;
				b.started = true;
				toStart.Remove(b);
				if (b is MonoBehaviour) Call(b, "Start");
			}
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// a frame to keep its fixed timestep.
			ForEachBehaviour("FixedUpdate");
			ForEachBehaviour("Update");
			RunCoroutines(false);
			ForEachBehaviour("LateUpdate");
			TweenUpdate?.Invoke();
			GUI.BeginPass();
			// OnGUI is called once per frame here, while Unity calls it several times a frame,
			// once for each GUI event such as layout and repaint.
			Broadcast("OnGUI");
			GUI.EndFrame();
			RunCoroutines(true);

			foreach (var d in toDestroy.Where(x => x.time <= Time.time).ToList())
			{
				toDestroy.Remove(d);
				DestroyNow(d.obj);
			}
			Input.EndFrame();
		}

		static void ProcessLoads()
		{
			while (loadQueue.Count > 0)
			{
				AsyncOperation op = loadQueue[0];
				if (!op.sync && (!op.allowSceneActivation || Time.frameCount <= op.queuedFrame + 1)) break;
				loadQueue.RemoveAt(0);
				LoadNow(op.sceneName, op.mode);
				op.isDoneFlag = true;
			}
		}

		static void ForEachBehaviour(string method)
		{
			foreach (GameObject g in objects.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy || IsAsset(g)) continue;
				foreach (Component c in g.components.ToList())
					if (c is MonoBehaviour mb && mb.started && mb.enabledFlag && !mb.destroyed && g.activeInHierarchy)
						Call(mb, method);
			}
		}

		/// Calls a method with arguments on every active behaviour that declares it (OnApplicationPause, OnGUI, ...).
		public static void Broadcast(string method, params object[] args)
		{
			foreach (GameObject g in AllObjects().ToList())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						if (c is MonoBehaviour mb && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, method, args);
		}

		/// Calls a method by name on one component, with a return value (the host's menu and gizmo commands).
		public static object CallMethod(object target, string method, params object[] args) { return Call(target, method, args); }
	}

	// ---------------------------------------------------------------------- yield instructions
	public partial class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly MonoBehaviour Owner;
		internal bool Done;
		object waitFor;
		float waitUntil;
		int yieldedFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			stack.Push(routine);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (Owner.destroyed || Owner.go == null || !Owner.go.activeInHierarchy) { Done = true; return false; }
			if (waitFor is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Time.frameCount <= yieldedFrame) return false;
			switch (waitFor)
			{
				case null: return true;
				case WaitForSeconds w: return Time.time >= waitUntil - 1e-5f;
				case CustomYieldInstruction cy: return !cy.keepWaiting;
				case AsyncOperation op: return op.isDone;
				case Coroutine co: return co.Done;
				default: return true;
			}
		}

		internal void Step()
		{
			while (stack.Count > 0 && !Done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Done = true; return; }
				if (!moved) { stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = cur;
				yieldedFrame = Time.frameCount;
				if (cur is WaitForSeconds w) waitUntil = Time.time + w.seconds;
				if (cur is AsyncOperation op && op.isDone) yieldedFrame = Time.frameCount - 1;
				return;
			}
			Done = true;
		}
	}

	public sealed partial class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed partial class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; } public override bool keepWaiting { get { return !p(); } } }

	public partial class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal LoadSceneMode mode;
		internal bool sync;
		internal int queuedFrame;
		internal bool isDoneFlag;
		public bool allowSceneActivation = true;
		public bool isDone { get { return isDoneFlag; } }
	}
}
