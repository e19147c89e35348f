// Stand-in for the Unity engine's player loop: the scene's objects, Unity's messages called by
// name, the frame loop on a fixed step of game time, coroutines, Invoke, Instantiate and Destroy.
// Not the engine: only what the project's code needs to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static partial class Engine
    {
        public const float FrameTime = 1f / 60f;
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly HashSet<GameObject> unloading = new HashSet<GameObject>();
        private static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>Work run once a frame after coroutines, before LateUpdate (tweens).</summary>
        public static event Action Tick;
        /// <summary>Run at the end of a frame, after the destroys (scene loads).</summary>
        public static event Action EndOfFrame;

        internal static void Register(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
        internal static void Unroot(GameObject g) { roots.Remove(g); }
        public static IEnumerable<GameObject> Roots { get { return roots.Where(g => !g.destroyed).ToList(); } }
        public static IEnumerable<GameObject> AllGameObjects() { return Roots.SelectMany(Tree).ToList(); }
        public static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToList())
                foreach (GameObject d in Tree(c.gameObject)) yield return d;
        }
        public static string PathOf(GameObject g)
        {
            return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
        }
        internal static Transform TransformOf(Object o)
        {
            if (o is GameObject g) return g.transform;
            if (o is Component c) return c.transform;
            return null;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }
        internal static object Call(Component c, string name, params object[] args)
        {
            MethodInfo m;
            if (args.Length == 0) m = FindMethod(c.GetType(), name);
            else
            {
                m = null;
                for (Type t = c.GetType(); t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            }
            if (m == null) return null;
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
                return result;
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                return null;
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (!c.gameObject.activeInHierarchy || mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
        }

        internal static void ActivationChanged(GameObject g, bool before)
        {
            bool now = g.activeInHierarchy;
            if (before == now) return;
            foreach (GameObject d in Tree(g).ToList())
            {
                if (d != g && !d.active) continue;
                foreach (MonoBehaviour mb in d.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now)
                    {
                        if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                        if (mb.enabled && !mb.enabledCalled && d.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
                    }
                    else if (mb.enabledCalled)
                    {
                        mb.enabledCalled = false;
                        StopAllCoroutines(mb);
                        Call(mb, "OnDisable");
                    }
                }
            }
        }
        internal static void EnabledChanged(MonoBehaviour mb, bool value)
        {
            if (value && !mb.enabledCalled) { if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); } mb.enabledCalled = true; Call(mb, "OnEnable"); }
            else if (!value && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
        }

        /// <summary>Calls a message on every live behaviour (OnApplicationPause, OnApplicationQuit, ...).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.awoken) Call(mb, message, args);
        }

        // ---- frame loop ----
        public static void Frame() { Execute(FrameWork); }
        private static void FrameWork()
        {
            Time.Advance(FrameTime);
            SceneManagement.SceneManager.LoadPending();
            foreach (MonoBehaviour mb in Live())
                if (!mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
            RunInvokes();
            RunPosted();
            mainThread.Pump();
            RunRoutines(false);
            Tick?.Invoke();
            DG.Tweening.DOTween.Step();
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
            RunRoutines(true);
            FlushDestroys();
            Input.EndFrame();
            EndOfFrame?.Invoke();
        }
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Frame();
        }
        private static List<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToList();
        }

        // ---- work handed to the main thread (task continuations) ----
        private static readonly Queue<Action> posted = new Queue<Action>();
        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }
        private static void RunPosted()
        {
            while (true)
            {
                Action next;
                lock (posted) { if (posted.Count == 0) return; next = posted.Dequeue(); }
                try { next(); } catch (Exception ex) { Debug.LogException(ex); }
            }
        }

        // ---- coroutines ----
        private class Routine
        {
            public MonoBehaviour owner;
            public Coroutine handle;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Func<bool> ready;
            public int notBeforeFrame;
            public bool endOfFrame;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            if (unloading.Contains(owner.gameObject)) { Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!"); return null; }
            Routine r = new Routine { owner = owner, handle = new Coroutine(), root = e };
            r.stack.Push(e);
            routines.Add(r);
            Step(r);
            return r.handle;
        }
        internal static void StopCoroutine(MonoBehaviour owner, object key)
        {
            foreach (Routine r in routines.Where(x => x.owner == owner && (x.handle == key || x.root == key
                || (key is string s && x.root.GetType().Name.Contains("<" + s + ">")))).ToList()) Finish(r);
        }
        internal static void StopAllCoroutines(MonoBehaviour owner) { foreach (Routine r in routines.Where(x => x.owner == owner).ToList()) Finish(r); }
        private static void Finish(Routine r) { routines.Remove(r); r.handle.done = true; }

        private static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { Finish(r); continue; }
                if (r.endOfFrame != endOfFrame || Time.frameCount < r.notBeforeFrame || (r.ready != null && !r.ready())) continue;
                Step(r);
            }
        }
        private static void Step(Routine r)
        {
            r.ready = null; r.endOfFrame = false;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(r); return; }
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                r.notBeforeFrame = Time.frameCount + 1;
                switch (y)
                {
                    case null: return;
                    case IEnumerator nested when !(y is CustomYieldInstruction): r.stack.Push(nested); continue;
                    case WaitForSeconds w: { float until = Time.time + w.seconds; r.ready = () => Time.time >= until - 1e-5f; return; }
                    case WaitForSecondsRealtime w: { float until = Time.realtimeSinceStartup + w.waitTime; r.ready = () => Time.realtimeSinceStartup >= until - 1e-5f; return; }
                    case CustomYieldInstruction c: r.ready = () => !c.keepWaiting; r.notBeforeFrame = Time.frameCount; if (!c.keepWaiting) continue; return;
                    case WaitForEndOfFrame _: r.endOfFrame = true; r.notBeforeFrame = Time.frameCount; return;
                    case Coroutine c: r.ready = () => c.done; r.notBeforeFrame = Time.frameCount; if (c.done) continue; return;
                    case AsyncOperation op: r.ready = () => op.isDone; return;
                    default: return;
                }
            }
            Finish(r);
        }

        // ---- Invoke ----
        private class InvokeCall { public MonoBehaviour owner; public string method; public float at; public float repeat; }
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }
        private static void RunInvokes()
        {
            foreach (InvokeCall i in invokes.ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time + 1e-5f < i.at || !invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method);
            }
        }

        // ---- Destroy ----
        private static readonly List<(Object, float)> laterDestroys = new List<(Object, float)>();
        internal static void Destroy(Object o) { if (!pendingDestroys.Contains(o)) pendingDestroys.Add(o); }
        internal static void DestroyLater(Object o, float delay) { laterDestroys.Add((o, Time.time + delay)); }
        internal static void FlushDestroys()
        {
            foreach ((Object o, float at) in laterDestroys.ToList())
                if (Time.time >= at) { laterDestroys.Remove((o, at)); Destroy(o); }
            while (pendingDestroys.Count > 0)
            {
                Object o = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject g) DestroyGameObject(g);
                else if (o is Component c) DestroyComponent(c);
                else o.destroyed = true;
            }
        }
        private static void DestroyGameObject(GameObject g)
        {
            foreach (GameObject d in Tree(g).Reverse().ToList())
                foreach (Component c in d.components.ToList()) DestroyComponent(c);
            foreach (GameObject d in Tree(g).ToList()) d.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
        }
        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                StopAllCoroutines(mb);
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
        }

        /// <summary>Destroys the unloaded scene's objects, those not kept with DontDestroyOnLoad (a scene change).</summary>
        public static void ClearScene(List<GameObject> unloaded)
        {
            // As in Unity, every OnDisable of the unloaded scene runs before any OnDestroy.
            // The unloaded objects are inactive by then: they start no coroutine.
            unloading.UnionWith(unloaded.SelectMany(Tree));
            foreach (MonoBehaviour mb in unloaded.SelectMany(Tree).SelectMany(d => d.components.OfType<MonoBehaviour>()).ToList())
                if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
            unloading.Clear();
            foreach (GameObject g in Enumerable.Reverse(unloaded)) Destroy(g);
            FlushDestroys();
        }
        /// <summary>Destroys everything and resets the clock and the global registries: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots) Destroy(g);
            FlushDestroys();
            lock (posted) posted.Clear();
            roots.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); laterDestroys.Clear();
            Tick = null; EndOfFrame = null;
            DG.Tweening.DOTween.Clear();
            Time.ResetClock();
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original is ScriptableObject so)
            {
                Dictionary<object, object> soMap = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                ScriptableObject copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                soMap[so] = copy;
                CopyFields(so, copy, soMap);
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            Register(root);
            if (parent != null) root.transform.SetParent(parent, worldPositionStays);
            foreach (GameObject g in Tree(root).ToList())
                foreach (Component c in g.components.ToList()) if (!c.destroyed) Awaken(c);
            return (Object)map[original];
        }
        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            Transform st = source.transform;
            Transform t = (Transform)Activator.CreateInstance(st.GetType(), true);
            if (st is RectTransform srt) { RectTransform rt = (RectTransform)t; rt.sizeDelta = srt.sizeDelta; rt.anchoredPosition = srt.anchoredPosition; rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot; }
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            GameObject g = new GameObject(source.name, t) { tag = source.tag, layer = source.layer };
            g.active = source.active;
            map[source] = g; map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                g.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform._parent = t;
                t.children.Add(cg.transform);
            }
            return g;
        }
        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }
        /// <summary>
        /// As Unity's serializer does for a new component or asset: a serialized field left null
        /// gets an empty value (a string, list, array, UnityEvent or serializable class).
        /// </summary>
        internal static void InitSerializedFields(object o)
        {
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                if (f.GetValue(o) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (typeof(Object).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t) || typeof(IDictionary).IsAssignableFrom(t)) continue;
                else if ((typeof(IList).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute)))
                    && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(o, Activator.CreateInstance(t));
            }
        }
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            if (from is Object fo && to is Object tobj && !(from is Component)) tobj.name = fo.name;
        }
        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            Type type = v.GetType();
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType) return v;
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Delegate d)
            {
                Delegate[] parts = d.GetInvocationList().Select(p => p.Target != null && map.TryGetValue(p.Target, out object nt)
                    ? Delegate.CreateDelegate(p.GetType(), nt, p.Method) : p).ToArray();
                return Delegate.Combine(parts);
            }
            if (v is Events.UnityEventBase ue) return ue.CloneWith(x => CopyValue(x, map));
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
                map[v] = copy;
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                map[v] = copy;
                foreach (object x in list) copy.Add(CopyValue(x, map));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute)) && !(v is IDictionary))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(type);
                map[v] = copy;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CopyValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        private readonly float until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0.9f; } }
        public bool allowSceneActivation = true;
    }

    public static partial class Time
    {
        private static float scaled, unscaled, delta;
        private static int frames;
        public static float timeScale = 1f;
        public static float time { get { return scaled; } }
        public static float deltaTime { get { return delta; } }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float realtimeSinceStartup { get { return unscaled; } }
        public static int frameCount { get { return frames; } }
        internal static void Advance(float step)
        {
            frames++;
            delta = step * timeScale;
            scaled += delta;
            unscaled += step;
        }
        internal static void ResetClock() { scaled = unscaled = delta = 0f; frames = 0; timeScale = 1f; }
    }
}
