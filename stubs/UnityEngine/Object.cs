// Stand-in for the Unity engine: UnityEngine.Object (names, Unity-null after Destroy, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId = 1;
        readonly int m_Id = s_NextId++;
        string m_Name = string.Empty;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_Id;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public override int GetHashCode()
        {
            return m_Id;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(o, null) && other != null)
            {
                return false;
            }
            return this == o;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            EngineLoop.QueueDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj))
            {
                return;
            }
            // allowDestroyingAssets is ignored and anything is destroyed at once, unlike Unity,
            // which refuses to destroy assets unless that flag is true.
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.m_KeepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, null, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        static Object Instantiate(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null)
            {
                srcGo = srcComp.gameObject;
            }
            if (srcGo == null)
            {
                // MemberwiseClone makes a shallow copy that also copies the readonly id, so the
                // copy shares GetInstanceID and its hash code with the original, unlike Unity,
                // where each instance gets its own ID.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_Destroyed = false;
                return copy;
            }
            GameObject clone = Cloner.Clone(srcGo, place, position, rotation);
            if (srcComp != null)
            {
                return clone.m_Components[srcGo.m_Components.IndexOf(srcComp)];
            }
            return clone;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return EngineLoop.FindObjects(type, false);
        }

        // Copies a GameObject hierarchy: new components get the source's serialized (public or
        // [SerializeField]) fields, and references into the copied hierarchy point at the copies.
        static class Cloner
        {
            public static GameObject Clone(GameObject src, bool place, Vector3 position, Quaternion rotation)
            {
                Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
                bool wasLoading = EngineLoop.Loading;
                EngineLoop.Loading = true;
                GameObject root = CopyTree(src, null, map);
                EngineLoop.Loading = wasLoading;
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component s = pair.Key as Component;
                    if (s != null && !(s is Transform))
                    {
                        CopyFields(s, (Component)pair.Value, map);
                    }
                }
                Transform t = root.transform;
                t.localPosition = src.transform.localPosition;
                t.localRotation = src.transform.localRotation;
                t.localScale = src.transform.localScale;
                if (place)
                {
                    t.position = position;
                    t.rotation = rotation;
                }
                if (!wasLoading)
                {
                    EngineLoop.AwakeTree(root);
                }
                return root;
            }

            static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
            {
                GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
                go.m_ActiveSelf = src.m_ActiveSelf;
                go.tag = src.tag;
                go.layer = src.layer;
                map[src] = go;
                map[src.transform] = go.transform;
                if (parent != null)
                {
                    go.transform.SetParentRaw(parent);
                    go.transform.localPosition = src.transform.localPosition;
                    go.transform.localRotation = src.transform.localRotation;
                    go.transform.localScale = src.transform.localScale;
                }
                foreach (Component c in src.m_Components)
                {
                    if (c is Transform)
                    {
                        continue;
                    }
                    Component copy = go.AddComponent(c.GetType());
                    if (c is Behaviour)
                    {
                        ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                    }
                    map[c] = copy;
                }
                foreach (Transform child in src.transform.m_Children)
                {
                    CopyTree(child.gameObject, go.transform, map);
                }
                return go;
            }

            static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
            {
                for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        {
                            continue;
                        }
                        f.SetValue(dst, Remap(f.GetValue(src), map));
                    }
                }
            }

            static object Remap(object value, Dictionary<Object, Object> map)
            {
                Object o = value as Object;
                if (o != null)
                {
                    Object mapped;
                    return map.TryGetValue(o, out mapped) ? mapped : o;
                }
                Array arr = value as Array;
                if (arr != null && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                {
                    Array copy = (Array)arr.Clone();
                    for (int i = 0; i < copy.Length; i++)
                    {
                        copy.SetValue(Remap(copy.GetValue(i), map), i);
                    }
                    return copy;
                }
                IList list = value as IList;
                if (list != null && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                {
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        copy.Add(Remap(item, map));
                    }
                    return copy;
                }
                // Any other value falls through here and is shared with the source rather than
                // copied, unlike Unity, which gives the clone its own serialized copies. This
                // includes arrays and lists of non-Object items and instances of serializable
                // classes.
                return value;
            }
        }
    }
}
