// Stand-in for Unity's Animator (more members): its parameters by name, as the editor's Animator window shows them.
using System.Collections.Generic;
using System.Linq;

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
