// Stand-in for UnityEngine.Events: UnityAction and UnityEvent. Listeners added in code are kept as
// delegates; listeners set up by the host (as the inspector would) are kept as target + method name,
// so that Instantiate can point a copy's listeners at the copy's own components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
		internal readonly List<Tuple<Object, string, object>> mPersistent = new List<Tuple<Object, string, object>>();
		/// <summary>Adds an inspector-style listener: the method of target named methodName, with an optional argument.</summary>
		public void AddPersistentListener(Object target, string methodName, object argument = null) { mPersistent.Add(Tuple.Create(target, methodName, argument)); }
		protected void InvokePersistent(object[] args)
		{
			foreach (var p in mPersistent.ToArray())
			{
				if (p.Item1 == null) continue;
				object[] a = p.Item3 != null ? new[] { p.Item3 } : args;
				MethodInfo m = Messages.Find(p.Item1.GetType(), p.Item2, a == null ? 0 : a.Length) ?? Messages.Find(p.Item1.GetType(), p.Item2, 0);
				if (m == null) { Debug.LogError("No method " + p.Item2 + " on " + p.Item1); continue; }
				Engine.Call(p.Item1, m, m.GetParameters().Length == 0 ? null : a);
			}
		}
		internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (var p in mPersistent)
				copy.mPersistent.Add(Tuple.Create(p.Item1 != null && map.TryGetValue(p.Item1, out Object n) ? n : p.Item1, p.Item2, p.Item3));
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> mCalls = new List<UnityAction>();
		public void AddListener(UnityAction call) { mCalls.Add(call); }
		public void Invoke()
		{
			InvokePersistent(null);
			foreach (UnityAction a in mCalls.ToArray()) a();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0)
		{
			InvokePersistent(new object[] { arg0 });
		}
	}
}
