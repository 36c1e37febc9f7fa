// Stand-in for the Unity engine, not the engine: the members the game's scripts call, a scene held
// in memory, and Engine.Step and Engine.Reset, through which the start and the tests play the
// engine's frame loop. No rendering, physics, sound or input: the start delivers contacts itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A GameObject leaves the scene at once; its scripts get no more calls.</summary>
        public static void Destroy(Object obj)
        {
            // Unity delays destruction until after the current Update loop. Here the object leaves
            // the scene and stops getting calls before Destroy returns.
            if (obj is GameObject gameObject)
                gameObject.destroy();
            else
                obj.destroyed = true;
        }

        /// <summary>A new active object with member-wise copies of the original's components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unity gives a clone the original's active state, so an inactive prefab yields an
            // inactive clone. This stub always makes the clone active.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components.Skip(1).ToArray())
            {
                // This is a shallow copy. A field that points at the original's own object or
                // components still points there, whereas Unity remaps such references to the copy.
                Component clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour script)
                    script.started = false;
                copy.attach(clone);
            }
            return copy;
        }

        /// <summary>
        /// Unity also accepts a component and keeps that component's object. This cast throws for
        /// anything but a GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            attach(new Transform());
            scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        internal bool live => activeSelf && !destroyed;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            if (component is Transform)
            {
                component.gameObject = this;
                components[0] = component;
            }
            else
                attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            sendToScripts(value ? "OnEnable" : "OnDisable", null);
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.live && g.name == name);

        /// <summary>
        /// Any tag string works here, unlike Unity, which throws for a tag that is not defined in
        /// its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.live && g.tag == tag).ToArray();

        /// <summary>Calls the named method, public or private, on each script of this object.</summary>
        public void SendMessage(string methodName, object value) => sendToScripts(methodName, value);

        internal void attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour)
            {
                // Awake runs on attach even for an inactive object, whereas Unity postpones Awake
                // until the object becomes active.
                Engine.call(component, "Awake");
                if (live)
                    Engine.call(component, "OnEnable");
            }
        }

        internal void destroy()
        {
            if (destroyed)
                return;
            if (activeSelf)
                sendToScripts("OnDisable", null);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            scene.Remove(this);
        }

        void sendToScripts(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                Engine.call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field. Unlike in Unity, setting it to false calls no OnDisable, and setting it
        /// to true calls no OnEnable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Starts the coroutine method of that name, public or private.</summary>
        public void StartCoroutine(string methodName) => Engine.run(this, (IEnumerator)Engine.call(this, methodName), methodName);

        /// <summary>Stops every coroutine of this script started by that name.</summary>
        public void StopCoroutine(string methodName) => Engine.stop(this, methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.run(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject other) { gameObject = other; }
    }

    public class Texture : Object { }

    public class Canvas : Behaviour { }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>Keeps which clip plays; Play replaces the clip playing, as in the engine.</summary>
    public class Animation : Behaviour
    {
        readonly HashSet<string> playing = new HashSet<string>();
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public bool Play(string animation)
        {
            playing.Clear();
            return playing.Add(animation);
        }

        public void Stop(string name) => playing.Remove(name);
        public bool IsPlaying(string name) => playing.Contains(name);

        /// <summary>
        /// An unknown clip name gets a new state here, while Unity's indexer gives null for it.
        /// </summary>
        public AnimationState this[string name] =>
            states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays playing until Stop, unlike Unity, where isPlaying turns false when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for one run, while Unity's PlayerPrefs keeps them on disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>Opening a browser is the host's part: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then the start builds the level.</summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject gameObject in GameObject.scene.Where(g => !g.kept).ToArray())
                gameObject.destroy();
            loadedLevelName = name;
            Engine.sceneLoaded?.Invoke(name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real GET with a short timeout; HttpClient honours HttpClient.DefaultProxy.</summary>
    public class WWW : IDisposable
    {
        readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task request;

        public WWW(string url)
        {
            request = Task.Run(async () =>
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();
            });
        }

        public bool isDone => request.IsCompleted;

        public string error => !request.IsCompleted || request.IsCompletedSuccessfully ? null
            : request.Exception?.GetBaseException().Message ?? "The request timed out.";

        /// <summary>Releases the request's connection.</summary>
        public void Dispose() => client.Dispose();
    }

    /// <summary>The engine's frame loop, which the engine does not name publicly.</summary>
    public static class Engine
    {
        /// <summary>Set by the start: builds the objects of a level that Application.LoadLevel loads.</summary>
        public static Action<string> sceneLoaded;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float secondsLeft;
            public int startFrame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>One frame: Start once, Update, LateUpdate on each active script, then the coroutines.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour script in scripts().Where(s => !s.started))
            {
                script.started = true;
                call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts().Where(s => s.started))
                call(script, "Update");
            foreach (MonoBehaviour script in scripts().Where(s => s.started))
                call(script, "LateUpdate");
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.live)
                    routines.Remove(routine);
                else if (routine.startFrame != frame && (routine.secondsLeft -= deltaTime) <= 1e-4f
                    && !(routine.body.Current is WWW www && !www.isDone))
                {
                    routines.Remove(routine);
                    advance(routine);
                }
            }
        }

        /// <summary>Empties the scene and the saved values, and sets volume and time back.</summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
                gameObject.destroy();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            Time.deltaTime = 0;
            Application.loadedLevelName = "";
            sceneLoaded = null;
            ChartboostSDK.Chartboost.reset();
        }

        static IEnumerable<MonoBehaviour> scripts() =>
            GameObject.scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(s => s.gameObject.live && s.enabled);

        internal static void run(MonoBehaviour owner, IEnumerator body, string name = null) =>
            advance(new Routine { owner = owner, body = body, name = name });

        internal static void stop(MonoBehaviour owner, string name) =>
            routines.RemoveAll(r => r.owner == owner && r.name == name);

        static void advance(Routine routine)
        {
            if (!routine.body.MoveNext())
                return;
            routine.secondsLeft = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
            routine.startFrame = frame;
            routines.Add(routine);
        }

        /// <summary>Calls a method found by name, public or private, as the engine calls its messages.</summary>
        internal static object call(object target, string name, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method that no script defines is skipped silently. Unity's SendMessage, by
            // default, logs an error when no receiver is found.
            if (method == null)
                return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: the scripts only name this namespace.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Empty: the scripts only name this namespace.</summary>
    public class EventSystem { }
}
