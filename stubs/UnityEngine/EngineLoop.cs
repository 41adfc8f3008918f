// Stand-in for the Unity engine's player loop: the objects of the scene, Awake/OnEnable/Start/Update/
// LateUpdate/OnGUI/OnDisable/OnDestroy in Unity's order, coroutines, Invoke, end-of-frame Destroy and LoadLevel.
// The host calls Step() once a frame; Time.deltaTime is a fixed step so that runs repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the scene's objects in one static list and drives them by reflection: each Step
    /// completes due downloads, gives Start to behaviours that have awoken, runs Update, advances
    /// coroutines whose wait is over, fires due Invoke entries, runs LateUpdate and OnGUI, destroys
    /// queued objects and then swaps in any requested level. Callbacks reach behaviours through
    /// Messages, which caches the methods of a name per type. Activation and enabling changes pass
    /// through ChangeActive and ChangeEnabled so OnEnable and OnDisable follow activeInHierarchy.
    /// </summary>
    public static class EngineLoop
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<WWW> s_Downloads = new List<WWW>();
        static string s_PendingLevel;
        static Thread s_MainThread;
        static AsyncOperation s_PendingLevelOp;
        static readonly List<Dictionary<GameObject, bool>> s_Changing = new List<Dictionary<GameObject, bool>>();

        // While set, added components wait for EndLoad (or the end of Instantiate) to wake,
        // as a scene's objects get their references before Awake.
        public static bool Loading;
        public static int FrameCount;

        // Builds the objects of a scene that Application.LoadLevel names (Unity's part: the host's).
        public static Action<string> SceneLoader;

        class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Next;
            public float Rate;
        }

        // Ends the running scene (its objects are destroyed, as at a quit) and starts afresh.
        public static void Reset()
        {
            DestroyAll();
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_Downloads.Clear();
            GUI.Clear();
            s_PendingLevel = null;
            s_MainThread = Thread.CurrentThread;
            Loading = false;
            FrameCount = 0;
            Time.time = 0f;
            Application.Quitting = false;
        }

        // The app quits as Unity quits it: OnApplicationQuit to the live behaviours, then the objects
        // are destroyed (OnDisable, OnDestroy) and PlayerPrefs are saved.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Awoken && mb.isActiveAndEnabled && !mb.m_Destroyed)
                {
                    Call(mb, "OnApplicationQuit");
                }
            }
            DestroyAll();
            PlayerPrefs.Save();
        }

        static void DestroyAll()
        {
            foreach (GameObject go in LiveObjects())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
        }

        public static void BeginLoad()
        {
            Loading = true;
        }

        public static void EndLoad()
        {
            Loading = false;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    AwakeTree(go);
                }
            }
        }

        public static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed)
                {
                    yield return go;
                }
            }
        }

        public static void Step()
        {
            FrameCount++;
            Time.time += Time.deltaTime;
            foreach (WWW w in s_Downloads.ToArray())
            {
                if (w.m_Frame < FrameCount)
                {
                    s_Downloads.Remove(w);
                    w.Complete();
                }
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Awoken && !mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(mb, routine, "Start");
                    }
                }
            }
            RunAll("Update");
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_Owner.m_Destroyed)
                {
                    s_Coroutines.Remove(c);
                    c.m_Done = true;
                }
                else if (Ready(c))
                {
                    Advance(c);
                }
            }
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e) || e.Next > Time.time + 1e-4f)
                {
                    continue;
                }
                if (e.Rate > 0f)
                {
                    e.Next += e.Rate;
                }
                else
                {
                    s_Invokes.Remove(e);
                }
                if (!e.Owner.m_Destroyed)
                {
                    Call(e.Owner, e.Method);
                }
            }
            RunAll("LateUpdate");
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed && Messages.Find(mb.GetType(), "OnGUI", 0) != null)
                {
                    // Unity calls OnGUI several times a frame, once for each GUI event such as
                    // layout and repaint, but here it runs once per Step, after LateUpdate.
                    GUI.Run(mb);
                }
            }
            foreach (KeyValuePair<Object, float> d in s_DestroyQueue.ToArray())
            {
                if (d.Value <= Time.time + 1e-4f)
                {
                    s_DestroyQueue.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            if (s_PendingLevel != null)
            {
                LoadLevelNow();
            }
        }

        static void RunAll(string method)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed)
                {
                    Call(mb, method);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        internal static object Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = Messages.Find(mb.GetType(), method, 0);
            if (m == null)
            {
                return null;
            }
            return Messages.Invoke(mb, m, null);
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        // Takes a prefab out of the scene: it is an asset, copied by Instantiate.
        internal static void Unregister(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                s_Objects.Remove(g);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!Loading && c.gameObject.activeInHierarchy)
            {
                Wake(c as MonoBehaviour);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb == null || mb.m_Destroyed)
            {
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
            {
                Call(mb, "OnEnable");
            }
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.m_Components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && !mb.m_Awoken)
                        {
                            Wake(mb);
                        }
                    }
                }
            }
        }

        static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddTree(root.transform, list);
            return list;
        }

        static void AddTree(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform c in t.m_Children.ToArray())
            {
                AddTree(c, list);
            }
        }

        // Applies a change of activeSelf or parent, then sends OnEnable/OnDisable to the objects
        // whose activeInHierarchy changed.
        internal static void ChangeActive(GameObject go, Action change)
        {
            List<GameObject> before = Tree(go);
            Dictionary<GameObject, bool> was = new Dictionary<GameObject, bool>();
            foreach (GameObject g in before)
            {
                was[g] = g.activeInHierarchy;
            }
            change();
            if (Loading)
            {
                return;
            }
            s_Changing.Add(was);
            foreach (GameObject g in before)
            {
                bool now = g.activeInHierarchy;
                if (now == was[g] || g.m_Destroyed)
                {
                    continue;
                }
                // A change made by a callback of an outer change is told once, as in Unity.
                foreach (Dictionary<GameObject, bool> outer in s_Changing)
                {
                    if (outer.ContainsKey(g))
                    {
                        outer[g] = now;
                    }
                }
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null)
                    {
                        continue;
                    }
                    if (now)
                    {
                        Wake(mb);
                    }
                    else
                    {
                        StopCoroutines(mb, x => true);
                        if (mb.m_Enabled && mb.m_Awoken)
                        {
                            Call(mb, "OnDisable");
                        }
                    }
                }
            }
            s_Changing.Remove(was);
        }

        internal static void ChangeEnabled(Behaviour b, bool value)
        {
            b.m_Enabled = value;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || Loading || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (value)
            {
                Wake(mb);
            }
            else if (mb.m_Awoken)
            {
                Call(mb, "OnDisable");
            }
        }

        internal static void QueueDestroy(Object o, float at)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(o, at));
        }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed)
            {
                return;
            }
            GameObject go = o as GameObject;
            Component comp = o as Component;
            if (go != null)
            {
                List<GameObject> tree = Tree(go);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                }
                foreach (GameObject g in tree)
                {
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
                go.transform.SetParentRaw(null);
            }
            else if (comp != null)
            {
                DestroyComponent(comp);
                comp.gameObject.m_Components.Remove(comp);
            }
            else
            {
                o.m_Destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.m_Destroyed)
            {
                if (mb.m_Awoken && mb.m_Enabled && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "OnDisable");
                }
                if (mb.m_Awoken)
                {
                    Call(mb, "OnDestroy");
                }
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
            c.m_Destroyed = true;
        }

        internal static Object[] FindObjects(Type type, bool includeInactive)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in LiveObjects())
            {
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    list.Add(go);
                }
                foreach (Component c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    {
                        list.Add(c);
                    }
                }
            }
            Array typed = Array.CreateInstance(type.IsSubclassOf(typeof(Object)) || type == typeof(Object) ? type : typeof(Object), list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                typed.SetValue(list[i], i);
            }
            return (Object[])typed;
        }

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            Type found;
            if (s_Types.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                    {
                        found = t;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Types[name] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            // As in Unity, the engine is called from the main thread only.
            if (s_MainThread != null && Thread.CurrentThread != s_MainThread)
            {
                Debug.LogError("StartCoroutine can only be called from the main thread.");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner == owner && match(c))
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.m_Waiting;
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).m_Done;
            }
            if (w is WaitForSeconds)
            {
                return Time.time + 1e-4f >= c.m_WaitUntil;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            // Any other yielded value, null included, resumes on the next Step; Unity resumes
            // WaitForEndOfFrame later in the same frame and WaitForFixedUpdate after the physics
            // step.
            return FrameCount > c.m_LastFrame;
        }

        static void Advance(Coroutine c)
        {
            c.m_LastFrame = FrameCount;
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.m_Done)
            {
                c.m_Done = true;
                s_Coroutines.Remove(c);
                return;
            }
            object y = c.m_Routine.Current;
            c.m_Waiting = y;
            if (y is WaitForSeconds)
            {
                c.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is IEnumerator)
            {
                c.m_Waiting = StartCoroutine(c.m_Owner, (IEnumerator)y, null);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.Owner = owner;
            e.Method = method;
            e.Next = Time.time + time;
            e.Rate = rate;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => e.Owner == owner && (method == null || e.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(e => e.Owner == owner && e.Method == method);
        }

        internal static AsyncOperation RequestLevel(string name)
        {
            s_PendingLevel = name;
            s_PendingLevelOp = new AsyncOperation();
            s_PendingLevelOp.isDone = false;
            s_PendingLevelOp.progress = 0f;
            return s_PendingLevelOp;
        }

        static void LoadLevelNow()
        {
            string level = s_PendingLevel;
            s_PendingLevel = null;
            foreach (GameObject go in LiveObjects())
            {
                if (go.transform.parent == null && !go.m_KeepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevelName = level;
            BeginLoad();
            if (SceneLoader != null)
            {
                SceneLoader(level);
            }
            EndLoad();
            s_PendingLevelOp.isDone = true;
            s_PendingLevelOp.progress = 1f;
        }
    }

    // Delivers SendMessage: methods of that name with 0 or 1 parameter, private ones included.
    static class Messages
    {
        static readonly Dictionary<string, MethodInfo[]> s_Cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] All(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (!s_Cache.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        {
                            list.Add(m);
                        }
                    }
                    if (list.Count > 0)
                    {
                        break;
                    }
                }
                found = list.ToArray();
                s_Cache[key] = found;
            }
            return found;
        }

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            foreach (MethodInfo m in All(type, name))
            {
                if (m.GetParameters().Length == argCount)
                {
                    return m;
                }
            }
            return null;
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo chosen = null;
                foreach (MethodInfo m in All(mb.GetType(), name))
                {
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
                    {
                        chosen = m;
                        break;
                    }
                    if (p.Length == 0 && chosen == null)
                    {
                        chosen = m;
                    }
                }
                if (chosen != null)
                {
                    any = true;
                    Invoke(mb, chosen, chosen.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
            return any;
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
