// Stand-in for the engine's platform services: time, input, screen, application, saved
// preferences, logging, resources and the network ping. Output goes to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale = 1f;
        internal static int frameCount { get; private set; }

        internal static void BeginFrame()
        {
            frameCount++;
            deltaTime = Engine.FrameStep * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            time = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        Escape,
        P,
        LeftArrow,
        RightArrow
    }

    /// <summary>
    /// The host presses, moves and releases the pointer in GUI points (y from the top);
    /// mousePosition reports screen points (y up), as Unity does.
    /// </summary>
    public static class Input
    {
        private static Vector2 s_Position;
        private static Vector2 s_PressPosition;
        private static bool s_Held;
        private static bool s_Down;
        private static bool s_Up;
        private static bool s_PressLost;
        private static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition
        {
            get { return new Vector3(s_Position.x, Screen.height - s_Position.y, 0f); }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Up;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_Held;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        internal static void Press(Vector2 guiPoint)
        {
            s_Position = s_PressPosition = guiPoint;
            s_Held = s_Down = true;
            s_PressLost = false;
        }

        internal static void Move(Vector2 guiPoint)
        {
            s_Position = guiPoint;
        }

        internal static void Release(Vector2 guiPoint)
        {
            s_Position = guiPoint;
            s_Held = false;
            s_Up = true;
        }

        /// <summary>
        /// A press made before a scene switch belongs to the old scene: its release taps no
        /// button or field of the new one.
        /// </summary>
        internal static void LosePress()
        {
            s_PressLost = true;
        }

        internal static void PressKey(KeyCode key)
        {
            s_Keys.Add(key);
        }

        /// <summary>
        /// True on the frame a tap is released, with its press and release points.
        /// </summary>
        internal static bool TapReleased(out Vector2 press, out Vector2 release)
        {
            press = s_PressPosition;
            release = s_Position;
            return s_Up && !s_PressLost;
        }

        internal static void EndFrame()
        {
            s_Down = s_Up = false;
            s_Keys.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 640;
        public static int height = 960;
    }

    public enum NetworkReachability
    {
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>
        /// The scene switches at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name, null);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestScene(name, operation);
            return operation;
        }

        /// <summary>
        /// Prints the URL; the app then loses focus to the browser, so every behaviour gets
        /// OnApplicationPause, as on a phone.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] opened " + url);
            Engine.Broadcast("OnApplicationPause", true);
        }

        /// <summary>
        /// Sends OnApplicationQuit, writes the saved values as Unity does on quit, and ends the
        /// loop.
        /// </summary>
        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            Console.WriteLine("[app] quit");
            Engine.Quit();
        }
    }

    /// <summary>
    /// Saved values, kept in a file chosen by the host so that they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static string s_FilePath;

        public static string FilePath
        {
            get { return s_FilePath; }
            set
            {
                s_FilePath = value;
                s_Values = null;
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (s_FilePath != null && File.Exists(s_FilePath))
                    {
                        foreach (string line in File.ReadAllLines(s_FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                s_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        internal static void Reload()
        {
            s_Values = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            if (s_FilePath != null)
            {
                File.WriteAllLines(s_FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// A real ICMP echo. isDone turns true only when a reply arrives; while it is pending each
    /// poll waits up to one frame step of real time, so the frames that poll it keep pace with the
    /// network.
    /// </summary>
    public sealed class Ping
    {
        private const int TimeoutMilliseconds = 5000;
        private readonly Task<System.Net.NetworkInformation.PingReply> m_Reply;

        public Ping(string address)
        {
            m_Reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, TimeoutMilliseconds);
        }

        public bool isDone
        {
            get
            {
                try
                {
                    m_Reply.Wait(TimeSpan.FromSeconds(Engine.FrameStep));
                }
                catch (AggregateException)
                {
                    return false;
                }
                return m_Reply.IsCompletedSuccessfully && m_Reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
        }
    }

    /// <summary>
    /// The art is missing: every load gives a blank placeholder texture named after the path.
    /// </summary>
    public static class Resources
    {
        public const int PlaceholderSize = 64;

        public static Object Load(string path)
        {
            return new Texture2D(PlaceholderSize, PlaceholderSize) { name = path };
        }
    }
}
