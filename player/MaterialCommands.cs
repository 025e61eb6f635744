using System.Linq;
using UnityEngine;

namespace Player
{
	/// The inspector's view of renderers' materials: what the shaders would read.
	public static class MaterialCommands
	{
		/// `material <object> <_property>...`: for every renderer on an object of that name or path, its material,
		/// whether it draws, and the named float or texture properties.
		[Command("material")]
		static void Material(Session s, string args)
		{
			string[] properties = args.Split(' ').Where(w => w.StartsWith("_")).ToArray();
			string name = string.Join(" ", args.Split(' ').Where(w => !w.StartsWith("_")));
			foreach (GameObject g in Engine.AllObjects().Where(g => g.GetComponent<Renderer>() != null && (g.name == name || Commands.PathOf(g) == name || Commands.PathOf(g).EndsWith("/" + name))))
			{
				Renderer r = g.GetComponent<Renderer>();
				UnityEngine.Material m = r.sharedMaterial;
				s.Print(Commands.PathOf(g) + ": " + (m == null ? "no material" : m.name) + (r.enabled && g.activeInHierarchy ? " drawn" : " not drawn"));
				foreach (string p in m == null ? new string[0] : properties)
				{
					Texture t = m.GetTexture(p);
					s.Print("  " + p + " = " + (t != null ? t.name : m.GetFloat(p).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)));
				}
			}
		}
	}
}
