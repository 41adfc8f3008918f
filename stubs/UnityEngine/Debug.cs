// Stand-in for the Unity engine: Debug. Warnings, errors and exceptions are printed; plain log lines
// only when Verbose is set. Every line also goes to the Logged event.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Builds each line as kind, colon and message; the context argument is ignored.
    /// </summary>
    public static class Debug
    {
        public static bool Verbose;
        public static event Action<string> Logged;

        static void Write(string kind, object message, bool always)
        {
            string line = kind + ": " + message;
            if (always || Verbose)
            {
                Console.WriteLine(line);
            }
            if (Logged != null)
            {
                Logged(line);
            }
        }

        public static void Log(object message)
        {
            Write("log", message, false);
        }

        public static void Log(object message, Object context)
        {
            Write("log", message, false);
        }

        public static void LogWarning(object message)
        {
            Write("warning", message, false);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("warning", message, false);
        }

        public static void LogError(object message)
        {
            Write("error", message, true);
        }

        public static void LogError(object message, Object context)
        {
            Write("error", message, true);
        }

        public static void LogException(Exception exception)
        {
            Write("exception", exception, true);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        /// <summary>
        /// Fixed at false; Unity reports true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild
        {
            get { return false; }
        }
    }
}
