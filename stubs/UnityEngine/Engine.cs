// Stand-in for the Unity engine: the frame loop on simulated time, coroutines, the text renderer,
// and the Time, Debug and Application members that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: runs frames on simulated time and prints what the screen
    /// shows, one line for each change, stamped with the game time.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static double time;
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// True while a scene is being built, when nothing is printed.
        /// </summary>
        internal static bool building;

        /// <summary>
        /// Runs one frame: Awake and Start for what became active, the physics steps that are due,
        /// the host's input, Update, the coroutines, then destroys and scene loads.
        /// </summary>
        public static void Frame(Action input = null)
        {
            time += FrameTime;
            Time.frameCount++;
            Broadcast("Awake", s => !s.awoken, s => s.awoken = true);
            Broadcast("Start", s => s.awoken && !s.started, s => s.started = true);

            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Broadcast("FixedUpdate", s => s.started, s => { });
                Physics2D.Step();
            }
            Time.deltaTime = FrameTime;

            input?.Invoke();
            Broadcast("Update", s => s.started, s => { });

            foreach (Coroutine coroutine in routines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(coroutine);
                }
                else if (Time.frameCount >= coroutine.resumeFrame && time >= coroutine.resumeTime)
                {
                    coroutine.Step();
                }
            }

            foreach (Object obj in doomed.ToArray())
            {
                Remove(obj);
            }
            doomed.Clear();
            SceneManager.Build();
        }

        /// <summary>
        /// Lets that much game time run.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
            {
                Frame();
            }
        }

        /// <summary>
        /// The active objects with their positions, texts, fills, alphas and sprites.
        /// </summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder(Stamp("screen:") + Environment.NewLine);
            foreach (GameObject go in objects.FindAll(o => o.activeInHierarchy))
            {
                Vector3 p = go.transform.position;
                screen.Append(FormattableString.Invariant($"  {go.name} ({p.x:0.##}, {p.y:0.##})"));
                if (go.GetComponent<Text>() is Text text)
                {
                    screen.Append(" text \"" + text.text + "\"");
                }
                if (go.GetComponent<Image>() is Image image)
                {
                    screen.Append(FormattableString.Invariant($" fill {image.fillAmount:0.##} alpha {image.color.a:0.##}"));
                }
                if (go.GetComponent<SpriteRenderer>() is SpriteRenderer renderer)
                {
                    screen.Append(" sprite " + renderer.sprite?.name + (renderer.flipX ? " flipped" : ""));
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }

        internal static void Print(string what)
        {
            if (!building)
            {
                Console.WriteLine(Stamp(what));
            }
        }

        static string Stamp(string what)
        {
            return FormattableString.Invariant($"[{time:0.00}] {what}");
        }

        /// <summary>
        /// Calls the named method on a script when it has one, and tells whether it had.
        /// </summary>
        internal static bool Send(MonoBehaviour script, string name, object arg)
        {
            (Type, string) key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { arg }, null);
            return method != null;
        }

        /// <summary>
        /// Sends a message to every script of the objects that are active in the scene.
        /// </summary>
        internal static void Send(GameObject go, string name, object arg)
        {
            if (go.activeInHierarchy)
            {
                foreach (MonoBehaviour script in go.components.FindAll(c => c is MonoBehaviour))
                {
                    Send(script, name, arg);
                }
            }
        }

        static void Broadcast(string name, Predicate<MonoBehaviour> due, Action<MonoBehaviour> mark)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components.ToArray())
                {
                    if (component is MonoBehaviour script && go.activeInHierarchy && due(script))
                    {
                        mark(script);
                        Send(script, name, null);
                    }
                }
            }
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject go && !go.destroyed)
            {
                foreach (GameObject child in objects.FindAll(o => o.transform.parent?.gameObject == go))
                {
                    Remove(child);
                }
                go.destroyed = true;
                objects.Remove(go);
                Print("destroyed " + go.name);
            }
        }

        /// <summary>
        /// Destroys every object of the scene at once, without a line for each.
        /// </summary>
        internal static void Clear()
        {
            objects.ForEach(go => go.destroyed = true);
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Physics2D.contacts.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
        public static float fixedDeltaTime { get; internal set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// A running coroutine: yield null resumes next frame, WaitForSeconds after that game time.
    /// </summary>
    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int resumeFrame;
        internal double resumeTime;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeFrame = wait == null ? Time.frameCount + 1 : 0;
            resumeTime = wait == null ? 0 : Engine.time + wait.seconds;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Draws nothing: lines are not part of the text renderer.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("warning: " + message);
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        German,
        Japanese,
        Portuguese,
        Russian,
        ChineseSimplified,
        ChineseTraditional
    }

    public static class Application
    {
        /// <summary>
        /// Follows LANG (ru_RU.UTF-8 gives Russian), else English; a test can set it.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = FromLang(Environment.GetEnvironmentVariable("LANG") ?? "");

        static SystemLanguage FromLang(string lang)
        {
            switch (lang.Length < 2 ? "" : lang.Substring(0, 2))
            {
                case "ru":
                    return SystemLanguage.Russian;
                case "de":
                    return SystemLanguage.German;
                case "pt":
                    return SystemLanguage.Portuguese;
                case "ja":
                    return SystemLanguage.Japanese;
                case "zh":
                    return SystemLanguage.Chinese;
                default:
                    return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            Engine.Print("opened URL " + url);
        }
    }
}
