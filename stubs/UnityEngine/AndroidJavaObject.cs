// Stand-in for the Unity engine's AndroidJavaObject and the app's Android plug-in
// (com.lk.arthur.PluginTool). There is no Java VM here: the plug-in's calls that compute something are
// done for real on this machine (DataExist, FileExist, the MD5 of the game's assembly); device calls
// (vibrate, install) do nothing; any other Java class answers "not available" (default values).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        readonly Dictionary<string, object> m_Fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        public void Set<T>(string fieldName, T val)
        {
            m_Fields[fieldName] = val;
        }

        /// <summary>
        /// Fields live in this object only: Get returns what Set stored under that name, or T's
        /// default, whereas Unity reads the field of the Java object.
        /// </summary>
        public T Get<T>(string fieldName)
        {
            object v;
            return m_Fields.TryGetValue(fieldName, out v) ? (T)v : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object r = Answer(methodName, args);
            return r is T ? (T)r : default(T);
        }

        /// <summary>
        /// Static calls return T's default for every class and method here, where Unity calls the
        /// Java static method.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        object Answer(string method, object[] args)
        {
            if (m_ClassName != "com.lk.arthur.PluginTool")
            {
                return null;
            }
            switch (method)
            {
                case "Init":
                    return true;
                case "CanUseCCopy":
                    return false;
                case "DataExist":
                    string data = Path.Combine(Application.dataPath, "assets", (string)args[0]);
                    return File.Exists(data) || Directory.Exists(data);
                case "FileExist":
                    return File.Exists((string)args[0]);
                case "GetAssemblyCSharpMD5":
                    Assembly game = Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Assembly-CSharp");
                    if (game == null || string.IsNullOrEmpty(game.Location))
                    {
                        return string.Empty;
                    }
                    using (MD5 md5 = MD5.Create())
                    {
                        return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(game.Location))).Replace("-", "").ToLowerInvariant();
                    }
                case "IsRunning":
                    return false;
                default:
                    Debug.Log("PluginTool." + method + " (no device here)");
                    return 0;
            }
        }

        public void Dispose()
        {
        }
    }
}
