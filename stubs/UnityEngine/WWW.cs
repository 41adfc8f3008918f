// Stand-in for the Unity engine: WWW downloads and asset bundles. It reads file:// URLs and plain
// paths, and http:// on loopback only; the Android package URL jar:file://<dataPath>!/assets/X is the
// file <dataPath>/assets/X, and a relative path is taken from dataPath. A query (?id=...) is dropped.
// A download completes on a later frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Each download joins EngineLoop.s_Downloads when it is made, and a later Complete fills bytes
    /// or error and sets isDone. A loopback request starts on HttpClient at once and Complete waits
    /// for it, while files are read only inside Complete. Any other http URL is never requested; it
    /// ends with the error "Couldn't resolve host name".
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        internal readonly int m_Frame;
        Task<byte[]> m_Request;
        byte[] m_Bytes;
        string m_Error;
        bool m_Done;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            m_Url = url;
            m_Frame = EngineLoop.FrameCount;
            string http = url.StartsWith("http://") || url.StartsWith("https://") ? DropQuery(url) : null;
            if (http != null && IsLoopback(http))
            {
                m_Request = Fetch(http);
            }
            EngineLoop.s_Downloads.Add(this);
        }

        static async Task<byte[]> Fetch(string url)
        {
            using (HttpResponseMessage r = await s_Http.GetAsync(url).ConfigureAwait(false))
            {
                if (!r.IsSuccessStatusCode)
                {
                    throw new IOException((int)r.StatusCode + " " + r.ReasonPhrase);
                }
                return await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        static bool IsLoopback(string url)
        {
            Uri u;
            return Uri.TryCreate(url, UriKind.Absolute, out u) && u.IsLoopback;
        }

        static string DropQuery(string url)
        {
            int q = url.IndexOf('?');
            return q < 0 ? url : url.Substring(0, q);
        }

        // The local file a URL names, or null for a URL that is not a file.
        public static string LocalPath(string url)
        {
            string path = DropQuery(url);
            if (path.StartsWith("jar:file://"))
            {
                path = path.Substring("jar:file://".Length).Replace("!/", "/");
            }
            else if (path.StartsWith("file://"))
            {
                path = path.Substring("file://".Length);
            }
            else if (path.Contains("://"))
            {
                return null;
            }
            return Path.Combine(Application.dataPath, Uri.UnescapeDataString(path));
        }

        internal void Complete()
        {
            try
            {
                if (m_Request != null)
                {
                    m_Bytes = m_Request.GetAwaiter().GetResult();
                }
                else
                {
                    string path = LocalPath(m_Url);
                    if (path == null)
                    {
                        m_Error = "Couldn't resolve host name";
                    }
                    else if (!File.Exists(path))
                    {
                        m_Error = "Couldn't open file " + path;
                    }
                    else
                    {
                        m_Bytes = File.ReadAllBytes(path);
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            m_Done = true;
        }

        public string url
        {
            get { return m_Url; }
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        public float progress
        {
            // This is only ever 0 or 1, unlike Unity, which reports fractional progress during a
            // download.
            get { return m_Done ? 1f : 0f; }
        }

        public string error
        {
            get { return m_Error; }
        }

        public byte[] bytes
        {
            get { return m_Bytes ?? new byte[0]; }
        }

        public int size
        {
            get { return bytes.Length; }
        }

        public string text
        {
            get { return m_Bytes == null ? string.Empty : Encoding.UTF8.GetString(m_Bytes); }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Bytes != null)
                {
                    m_Bundle = new AssetBundle(m_Bytes);
                }
                return m_Bundle;
            }
        }

        public Texture2D texture
        {
            // This is always a new blank 2 by 2 texture, and the downloaded bytes are never
            // decoded, unlike Unity, which builds the texture from the image data.
            get { return new Texture2D(2, 2); }
        }

        public AudioClip audioClip
        {
            get { return GetAudioClip(false, false); }
        }

        public AudioClip GetAudioClip(bool threeD)
        {
            return GetAudioClip(threeD, false);
        }

        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            return GetAudioClip(threeD, stream, AudioType.UNKNOWN);
        }

        /// <summary>
        /// The bytes and all three arguments are ignored: the clip is blank and only named after
        /// the URL, so "music/theme.ogg?id=2" gives a clip named theme.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(DropQuery(m_Url));
            return clip;
        }

        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }

        public static string UnEscapeURL(string s)
        {
            return Uri.UnescapeDataString(s);
        }

        public void Dispose()
        {
        }
    }

    // A bundle file is its bytes: mainAsset is a TextAsset of them, or a blank asset of the engine
    // type the bytes name (a material bundle is the text "Material"); Load of any other type gives a
    // blank placeholder of that type.
    public class AssetBundle : Object
    {
        readonly TextAsset m_Main;
        readonly Object m_Asset;

        public AssetBundle(byte[] bytes)
        {
            m_Main = new TextAsset(bytes);
            Type type = bytes.Length < 32 ? typeof(Object).Assembly.GetType("UnityEngine." + m_Main.text) : null;
            if (type != null && typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                m_Asset = Resources.Placeholder(m_Main.text, type);
            }
        }

        // A bundle whose main asset is that object (an asset a test made).
        public AssetBundle(Object mainAsset) : this(new byte[0])
        {
            m_Asset = mainAsset;
        }

        public Object mainAsset
        {
            get { return m_Asset ?? m_Main; }
        }

        public Object Load(string name)
        {
            return m_Main;
        }

        public Object Load(string name, Type type)
        {
            if (type.IsInstanceOfType(m_Main))
            {
                return m_Main;
            }
            return Resources.Placeholder(name, type);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this(new byte[0])
        {
        }

        public TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }
    }
}
