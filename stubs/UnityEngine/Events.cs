// Stand-in for the Unity engine's events (UnityEngine.Events): UnityEvent with its listeners and
// the UnityAction delegates.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();
        protected void Add(Delegate d) { listeners.Add(d); }
        protected void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
        public void RemoveAllListeners() { listeners.Clear(); }
        protected IEnumerable<T> Each<T>() where T : Delegate { foreach (Delegate d in listeners.ToArray()) yield return (T)d; }
        /// <summary>A copy for Instantiate, its listeners' targets mapped to the copies.</summary>
        internal UnityEventBase CloneWith(Func<object, object> map)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            typeof(UnityEventBase).GetField("listeners", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(copy, new List<Delegate>());
            foreach (Delegate d in listeners) copy.listeners.Add((Delegate)map(d));
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (UnityAction a in Each<UnityAction>()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Each<UnityAction<T0>>()) a(arg0); }
    }
}
