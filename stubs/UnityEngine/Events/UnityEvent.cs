// Stand-in for UnityEngine.Events: listeners added in code, and persistent calls (what the inspector's
// OnClick list holds, set up by the host's scene builders) invoked by method name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract partial class UnityEventBase
	{
		readonly List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();
		/// An inspector entry: calls target.method(arg) on Invoke.
		public void AddPersistentCall(Object target, string method, object arg) { persistent.Add((target, method, arg)); }
		protected void InvokePersistent()
		{
			foreach (var p in persistent.ToList())
				if (p.target) { if (p.arg == null) Engine.CallMethod(p.target, p.method); else Engine.CallMethod(p.target, p.method, p.arg); }
		}
	}

	public partial class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			InvokePersistent();
			foreach (UnityAction a in listeners.ToList())
			{
				// Logs and goes on; in Unity a listener's exception propagates and stops later
				// listeners.
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}
