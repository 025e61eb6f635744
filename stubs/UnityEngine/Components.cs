// Stand-in for the Unity engine's built-in components and assets (camera, audio, animation, renderers,
// materials, textures, meshes, lights, lines, particles). They keep their values and timing but draw
// and sound nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		/// <summary>
		/// This is read-only and always the screen's width over its height. Unity's aspect can be
		/// set and follows the camera's viewport.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public bool orthographic;
		public float orthographicSize = 5f;
		public Matrix4x4 projectionMatrix;
		public static Camera main { get { return Engine.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		/// A pinhole projection: screen pixels to a point at distance z in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Ray r = ScreenPointToRay(p);
			float cos = Vector3.Dot(r.direction, transform.forward);
			return r.origin + r.direction * (p.z / Mathf.Max(cos, 1e-4f));
		}
		/// <summary>
		/// This is always a perspective ray built from fieldOfView, and orthographic is not used.
		/// Unity casts parallel rays for an orthographic camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (p.x / Screen.width * 2f - 1f) * h * aspect, y = (p.y / Screen.height * 2f - 1f) * h;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Mathf.Abs(l.z) < 1e-5f) return new Vector3(0, 0, l.z);
			return new Vector3((l.x / (l.z * h * aspect) + 1f) * 0.5f * Screen.width, (l.y / (l.z * h) + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	public partial class AudioClip : Object
	{
		public float length = 1f;
	}

	/// Knows what it plays and until when.
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		float endsAt = -1;
		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.time < endsAt) && go != null && go.activeInHierarchy && enabledFlag; } }
		public void Play() { if (clip != null) endsAt = Time.time + clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null && endsAt < Time.time + c.length) endsAt = Time.time + c.length; }
		public void Stop() { endsAt = -1; }
	}

	/// Keeps its parameters; no state graph runs.
	public partial class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		public readonly List<string> Triggers = new List<string>();
		public bool isInitialized { get { return go != null && go.activeInHierarchy; } }
		/// <summary>
		/// This is a multiply-by-31 hash, so the ids differ from Unity's StringToHash and only
		/// match ids made by this method.
		/// </summary>
		public static int StringToHash(string name) { unchecked { int h = 0; foreach (char c in name) h = h * 31 + c; names[h] = name; return h; } }
		public void SetBool(int id, bool v) { parameters[id] = v; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { return parameters.TryGetValue(id, out object v) && (bool)v; }
		public void SetInteger(int id, int v) { parameters[id] = v; }
		public int GetInteger(string name) { return parameters.TryGetValue(StringToHash(name), out object v) ? (int)v : 0; }
		/// <summary>
		/// The trigger is only recorded as id text in Triggers and no parameter is set. In Unity it
		/// sets a trigger parameter that the state graph consumes.
		/// </summary>
		public void SetTrigger(int id) { Triggers.Add(id.ToString()); }
	}

	public partial class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public partial class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, while Unity's Shader.Find gives null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; foreach (var p in source.props) props[p.Key] = p.Value; name = source.name; }
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetFloat(string name, float v) { props[name] = v; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		public void SetTexture(string name, Texture t) { if (name == "_MainTex") mainTexture = t; else props[name] = t; }
		public Texture GetTexture(string name) { return name == "_MainTex" ? mainTexture : props.TryGetValue(name, out object v) ? v as Texture : null; }
		public void SetTextureOffset(string name, Vector2 o) { props["offset" + name] = o; }
		public Vector2 GetTextureOffset(string name) { return props.TryGetValue("offset" + name, out object v) ? (Vector2)v : Vector2.zero; }
	}

	public partial class Texture : Object { public int width, height; }
	public partial class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public partial class Cubemap : Texture { }

	public partial class Sprite : Object
	{
		/// <summary>
		/// The rect and pivot are ignored here. Unity uses them for the sprite's area and origin.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture == null ? "" : texture.name }; }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material sharedMaterial { get { return mat; } set { mat = value; } }
		/// The renderer's own copy, made on first access as Unity does.
		public Material material { get { if (mat != null && !ownMaterial) { mat = new Material(mat); ownMaterial = true; } return mat; } }
		bool ownMaterial;
		/// <summary>
		/// The box is centred on the position and sized by the lossy scale, not by the mesh's
		/// extent as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class LineRenderer : Renderer
	{
		public Vector3[] Positions = new Vector3[0];
		public void SetPositions(Vector3[] positions) { Positions = (Vector3[])positions.Clone(); }
	}
	public partial class TrailRenderer : Renderer { public float time = 5f; }

	public partial class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> v = new List<Vector3>(); List<int> t = new List<int>();
			foreach (CombineInstance c in combine)
			{
				if (c.mesh == null) continue;
				int offset = v.Count;
				v.AddRange(c.mesh.vertices.Select(p => useMatrices ? c.transform.MultiplyPoint(p) : p));
				t.AddRange(c.mesh.triangles.Select(i => i + offset));
			}
			vertices = v.ToArray(); triangles = t.ToArray();
			RecalculateBounds();
		}
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 p in vertices) b.Encapsulate(p);
			bounds = b;
		}
	}
	public partial struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; }
	public partial class MeshFilter : Component { public Mesh sharedMesh; }

	public partial class Light : Behaviour { }

	public static partial class RenderSettings
	{
		public static float fogDensity = 0.01f;
	}

	public partial struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// An unknown name is appended and gets a new index, where Unity's NameToLayer returns -1.
		/// </summary>
		public static int NameToLayer(string name) { int i = names.IndexOf(name); if (i < 0 && !string.IsNullOrEmpty(name)) { names.Add(name); i = names.Count - 1; } return i; }
	}
}

namespace UnityEngine
{
	public partial class Animator
	{
		/// The names hashed so far (StringToHash), to show the parameters by name.
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		/// The parameters set so far, read-only ("FoldoutOpen: True, ..."); `inspect` shows them.
		public string Parameters { get { return string.Join(", ", parameters.Select(p => (names.TryGetValue(p.Key, out string n) ? n : p.Key.ToString()) + ": " + p.Value)); } }
	}
}

namespace UnityEngine
{
	public partial class Renderer
	{
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public bool receiveShadows = true, useLightProbes = true;
		public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}
