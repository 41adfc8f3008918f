// Stand-in for the Unity engine: the asset types (blank: there is no renderer or sound here),
// AudioSource, ScriptableObject, the immediate-mode GUI (draws nothing; it keeps the texts shown) and
// the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds asset and audio state as plain fields, and lets GUI.Run collect the texts
    /// GUILayout.Label gets during one behaviour's OnGUI, keyed by that behaviour for Shown to
    /// join.
    /// </summary>
    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new Shader carrying the given name, even for names no shader has;
        /// Unity's Shader.Find returns null then.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            if (source != null)
            {
                name = source.name;
                shader = source.shader;
                mainTexture = source.mainTexture;
                color = source.color;
            }
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// SetPixels, SetPixel and Apply keep no pixels here, whereas Unity stores them and Apply
        /// uploads them to the GPU.
        /// </summary>
        public void SetPixels(Color[] colors)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        bool m_Playing;

        /// <summary>
        /// Stays true after Play until Stop, since nothing tracks the clip's length; in Unity a
        /// non-looping clip stops playing when it ends.
        /// </summary>
        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            m_Playing = clip != null;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void PlayOneShot(AudioClip c)
        {
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    // Draws nothing: the texts a behaviour's OnGUI shows in a frame are kept for the host to print.
    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();
        static readonly Dictionary<MonoBehaviour, List<string>> s_Shown = new Dictionary<MonoBehaviour, List<string>>();
        internal static List<string> s_Current;

        internal static void Run(MonoBehaviour mb)
        {
            s_Current = new List<string>();
            EngineLoop.Call(mb, "OnGUI");
            s_Shown[mb] = s_Current;
            s_Current = null;
        }

        internal static void Clear()
        {
            s_Shown.Clear();
        }

        // The texts the behaviour's last OnGUI showed, or null.
        public static string Shown(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            List<string> lines;
            return mb != null && s_Shown.TryGetValue(mb, out lines) ? string.Join(" | ", lines) : null;
        }
    }

    public class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect r) { }
        public static void BeginArea(Rect r, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void Label(string text, params GUILayoutOption[] options) { Label(text, null, options); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            if (GUI.s_Current != null)
            {
                GUI.s_Current.Add(text);
            }
        }
        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type type)
        {
            m_Type0 = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
