// Stand-in for Unity's UnityEngine.EventSystems namespace, kept because src/Assets/Scripts/Main/Director/VRPathProgressionDirector.cs has `using UnityEngine.EventSystems;`; nothing in it is used.
namespace UnityEngine.EventSystems
{
	/// Only so that the namespace exists: an assembly holds no namespace without a type in it.
	static class NamespaceAnchor { }
}
