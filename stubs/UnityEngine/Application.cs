// Stand-in for the Unity engine: Application, Time, Screen, Input, SystemInfo and the device enums.
// dataPath is the folder that holds the app package's assets/ folder; persistentDataPath the
// writable folder. The host sets both.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath = ".";
        public static string persistentDataPath = ".";
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName = string.Empty;
        public static bool isEditor;
        public static bool isPlaying = true;
        public static bool runInBackground;
        public static int targetFrameRate = -1;
        public static bool Quitting;

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        // As in Unity the app ends after the frame: the host's command then runs EngineLoop.Quit.
        public static void Quit()
        {
            Quitting = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            EngineLoop.RequestLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return EngineLoop.RequestLevel(name);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.1f;
        public static float timeScale = 1f;

        public static float realtimeSinceStartup
        {
            // Here this is just Time.time, while in Unity it is wall-clock time that timeScale
            // does not affect.
            get { return time; }
        }

        public static float fixedDeltaTime
        {
            // Tied to deltaTime here, where Unity keeps a separate fixed step (0.02 by default).
            get { return deltaTime; }
        }

        public static int frameCount
        {
            get { return EngineLoop.FrameCount; }
        }
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static int width = 960;
        public static int height = 640;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>
    /// No input ever arrives here: every key and mouse query returns false, unlike Unity, which
    /// reports the device.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount;

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }
    }

    public static class SystemInfo
    {
        public static int processorCount = Environment.ProcessorCount;
        public static string deviceUniqueIdentifier = "0000";
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Return = 13,
        Space = 32
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum AudioType
    {
        UNKNOWN = 0,
        OGGVORBIS = 14,
        WAV = 20,
        MPEG = 13
    }
}
