// Stand-in for the Unity engine's scene files: the references a scene or prefab holds. Fill gives a
// MonoBehaviour's still-null public GameObject and Component fields (and arrays of them) new child
// objects named after the field (element i of an array: the field's name and i). The game's own
// components made so are filled in turn; the engine's and plug-ins' components find their own.
using System;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneContent
    {
        public static int ArrayLength = 3;

        public static void Fill(MonoBehaviour behaviour)
        {
            Fill(behaviour, 0);
        }

        static void Fill(Component c, int depth)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.IsNotSerialized || !ReferenceEquals(f.GetValue(c), null))
                {
                    continue;
                }
                Type t = f.FieldType;
                if (t.IsArray && IsReference(t.GetElementType()))
                {
                    Array arr = Array.CreateInstance(t.GetElementType(), ArrayLength);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr.SetValue(Make(c, f.Name + i, t.GetElementType(), depth), i);
                    }
                    f.SetValue(c, arr);
                }
                else if (IsReference(t))
                {
                    f.SetValue(c, Make(c, f.Name, t, depth));
                }
            }
        }

        static bool IsReference(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static object Make(Component owner, string name, Type t, int depth)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParentRaw(owner.transform);
            if (t == typeof(GameObject))
            {
                return go;
            }
            if (t == typeof(Transform))
            {
                return go.transform;
            }
            Component comp = go.AddComponent(t);
            if (comp is MonoBehaviour && depth < 2 && comp.GetType().Assembly != typeof(SceneContent).Assembly)
            {
                Fill(comp, depth + 1);
            }
            return comp;
        }
    }
}
