// Stand-in for the engine's host side: the scenes, the frame loop and the input a player feeds
// in. Unity's own player does this; here a console program calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal enum Phase
        {
            Update,
            EndOfFrame
        }

        /// <summary>
        /// The fixed frame step in seconds.
        /// </summary>
        public const float FrameStep = 1f / 60f;

        /// <summary>
        /// How many frames a drag takes to move from its press to its release.
        /// </summary>
        public const int DragFrames = 10;

        private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>();
        private static List<Component> s_PendingAwake;
        private static string s_PendingScene;
        private static AsyncOperation s_PendingOperation;

        /// <summary>
        /// False once Application.Quit has been called.
        /// </summary>
        public static bool Running { get; private set; } = true;

        public static string CurrentScene { get; private set; }

        /// <summary>
        /// Exceptions thrown by the game's messages; each is logged, as Unity does, and the frame
        /// goes on.
        /// </summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>
        /// The GUI calls of the last whole frame.
        /// </summary>
        public static IReadOnlyList<GUI.Call> LastFrame
        {
            get { return GUI.s_Last; }
        }

        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        /// <summary>
        /// Unloads every object and builds the named scene now. Awake runs once the whole scene
        /// has been built, as when Unity loads a scene.
        /// </summary>
        public static bool LoadScene(string name)
        {
            Action build;
            if (!s_Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return false;
            }
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                go.DestroyTree();
            }
            CurrentScene = name;
            Input.LosePress();
            s_PendingAwake = new List<Component>();
            build();
            List<Component> awake = s_PendingAwake;
            s_PendingAwake = null;
            foreach (Component c in awake)
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Send(c, "Awake");
                }
            }
            return true;
        }

        /// <summary>
        /// Called by AddComponent: Awake runs at once, or after the scene while one is being built.
        /// </summary>
        internal static void Awaken(Component c)
        {
            if (s_PendingAwake != null)
            {
                s_PendingAwake.Add(c);
            }
            else if (c.gameObject.activeInHierarchy)
            {
                Send(c, "Awake");
            }
        }

        internal static void RequestScene(string name, AsyncOperation operation)
        {
            s_PendingScene = name;
            s_PendingOperation = operation;
        }

        /// <summary>
        /// One frame: Start where due, Update, coroutines, the GUI pass, end-of-frame coroutines,
        /// then a pending scene load. Behaviours added during the frame start on the next one.
        /// </summary>
        internal static void Frame()
        {
            Time.BeginFrame();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.m_Started && Live(b))
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_Started && Live(b))
                {
                    Send(b, "Update");
                }
            }
            RunCoroutines(behaviours, Phase.Update);
            GUI.BeginFrame();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_Started && Live(b))
                {
                    Send(b, "OnGUI");
                }
            }
            GUI.EndFrame();
            RunCoroutines(behaviours, Phase.EndOfFrame);
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                AsyncOperation operation = s_PendingOperation;
                s_PendingScene = null;
                s_PendingOperation = null;
                if (LoadScene(scene) && operation != null)
                {
                    operation.progress = 1f;
                }
            }
            Input.EndFrame();
        }

        public static void RunSeconds(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames && Running; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Press and release at a GUI point (y from the top), over two frames.
        /// </summary>
        public static void Tap(float x, float y)
        {
            Drag(x, y, x, y, 0);
        }

        /// <summary>
        /// Press at one GUI point, move over several frames and release at another.
        /// </summary>
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            Drag(x1, y1, x2, y2, DragFrames);
        }

        private static void Drag(float x1, float y1, float x2, float y2, int moveFrames)
        {
            Input.Press(new Vector2(x1, y1));
            Frame();
            for (int i = 1; i <= moveFrames; i++)
            {
                float t = (float)i / moveFrames;
                Input.Move(new Vector2(Mathf.Lerp(x1, x2, t), Mathf.Lerp(y1, y2, t)));
                Frame();
            }
            Input.Release(new Vector2(x2, y2));
            Frame();
        }

        /// <summary>
        /// A key held down for one frame.
        /// </summary>
        public static void Key(KeyCode key)
        {
            Input.PressKey(key);
            Frame();
        }

        /// <summary>
        /// Text typed into the text field that was tapped last, on the next frame; with no field
        /// tapped it goes nowhere.
        /// </summary>
        public static void Type(string text)
        {
            GUI.s_Typed = text;
            Frame();
        }

        /// <summary>
        /// Destroys every object and clears time, input, the GUI record and the saved values held
        /// in memory, as a new start of the program would. Registered scenes stay.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                go.DestroyTree();
            }
            s_PendingScene = null;
            s_PendingOperation = null;
            CurrentScene = null;
            Running = true;
            Exceptions.Clear();
            Time.Reset();
            Input.EndFrame();
            GUI.Reset();
            PlayerPrefs.Reload();
        }

        internal static void Quit()
        {
            Running = false;
        }

        /// <summary>
        /// Sends a message to every live behaviour, as Unity does for application events.
        /// </summary>
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (Live(b))
                {
                    Send(b, message, args);
                }
            }
        }

        /// <summary>
        /// Calls the named method of any visibility if the object's class declares one, as Unity
        /// finds its messages by name.
        /// </summary>
        internal static void Send(object target, string message, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), message);
            if (method == null)
            {
                return;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : args;
            try
            {
                object result = method.Invoke(target, arguments);
                System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                MonoBehaviour owner = target as MonoBehaviour;
                if (routine != null && owner != null)
                {
                    owner.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            string key = type.FullName + ":" + message;
            MethodInfo method;
            if (!s_Messages.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                s_Messages[key] = method;
            }
            return method;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return GameObject.s_All.ToArray().SelectMany(go => go.m_Components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static void RunCoroutines(List<MonoBehaviour> behaviours, Phase phase)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.gameObject.activeInHierarchy || b.m_Destroyed)
                {
                    continue;
                }
                foreach (Coroutine co in b.m_Coroutines.ToArray())
                {
                    if (co.Ready(phase))
                    {
                        try
                        {
                            co.Step();
                        }
                        catch (Exception e)
                        {
                            b.m_Coroutines.Remove(co);
                            Exceptions.Add(e);
                            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                        }
                    }
                }
            }
        }
    }
}
