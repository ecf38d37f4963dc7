// Stand-in for the Unity engine (no engine here): Input (set by the host), Screen, Camera, Application and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum KeyCode
    {
        Delete = 127,
        X = 120,
        Z = 122,
        Mouse0 = 323
    }

    // The host sets the state with the Set... members; a ...Down holds in the frame after the press.
    public static class Input
    {
        private static readonly HashSet<KeyCode> _Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta { get; private set; }

        public static bool GetKey(KeyCode key)
        {
            return _Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _Down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && _Held.Add(key))
            {
                _Down.Add(key);
            }
            else if (!pressed)
            {
                _Held.Remove(key);
            }
        }

        public static void SetMouseButton(int button, bool pressed)
        {
            SetKey(KeyCode.Mouse0 + button, pressed);
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        // Lasts one frame.
        public static void SetMouseScroll(Vector2 delta)
        {
            mouseScrollDelta = delta;
        }

        internal static void EndFrame()
        {
            _Down.Clear();
            mouseScrollDelta = Vector2.zero;
        }

        internal static void Reset()
        {
            EndFrame();
            _Held.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Fixed at 1080 by 1920 here, where Unity reports the size of the real screen or window.
    /// </summary>
    public static class Screen
    {
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    // Screen and world are the same, one unit a pixel.
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first enabled Camera among the active scene objects with no tag check, where
        /// Unity picks the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Player.SceneObjects(false))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        English = 10,
        ChineseSimplified = 40
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    // Plays an Android phone.
    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        /// <summary>
        /// Read from the LANG environment variable: a value starting with zh_CN gives
        /// ChineseSimplified, and anything else or no value gives English, where Unity asks the
        /// operating system.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG");
                return lang != null && lang.StartsWith("zh_CN") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program")
                    : path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// The version of this assembly, where Unity gives the version set in the player settings.
        /// </summary>
        public static string version
        {
            get { return typeof(Application).Assembly.GetName().Version.ToString(); }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        /// <summary>
        /// Only logs the address and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    // One line a message on standard output.
    public static class Debug
    {
        private static void Write(string severity, object message)
        {
            Console.WriteLine("[" + severity + "] " + message);
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void Log(object message, Object context)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        /// <summary>
        /// Draws nothing here, where Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }
}
