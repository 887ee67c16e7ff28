// A plain stand-in for the Unity engine, which is not on these machines: UnityEngine, UnityEngine.UI
// and UnityEngine.AI with only the members that the game's scripts call, and Engine, the engine's
// frame loop that the host (example/) drives. No rendering, physics solver or path finding: what the
// engine would show or play is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the scripts of a destroyed object, here or on a
        /// scene load; Unity sends them.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        // Clones the original's GameObject with its components and children into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Clone(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// A plain field that takes any string, where Unity throws on a tag not defined in its Tag
        /// Manager.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake is sent here; Unity also sends OnEnable and OnDisable when an object's
            // active state changes.
            Engine.Wake(this);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here, unlike Unity, which throws.
            return Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // The name is copied once, so renaming the object later (as Instantiate does) leaves
            // its components with the old name; in Unity a component's name is always its object's
            // name.
            component.name = name;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Calls the named method on every script of this object, as the engine sends its messages.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                Engine.Send(script, methodName, value);
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = (GameObject)Copy();
            // Fields are copied as they are, so a clone's references into its own hierarchy, and
            // its lists, still point at the original's; Unity's Instantiate points them at the
            // clone's own objects.
            copy.components = components.Select(c => (Component)c.Copy()).ToList();
            foreach (Component c in copy.components)
            {
                c.gameObject = copy;
                if (c is MonoBehaviour script) script.awoken = script.started = false;
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            Engine.objects.Add(copy);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.After(this, time, () => Engine.Send(this, methodName)); }

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine. A routine started before the timer
        /// step resumes from its first yield null in that same frame, and it keeps running on a
        /// deactivated object; Unity resumes it on the next frame and stops it on deactivation.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // The parent's rotation and scale are ignored; Unity applies both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion From(System.Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        // Rotates z degrees about the z axis, then x about the x axis, then y about the y axis.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float radians = (float)(Math.PI / 180);
            return From(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
        }

        // The rotation that turns the forward axis (z) toward the given direction.
        public static Quaternion LookRotation(Vector3 forward)
        {
            const float degrees = (float)(180 / Math.PI);
            float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler((float)Math.Atan2(-forward.y, flat) * degrees, (float)Math.Atan2(forward.x, forward.z) * degrees, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(new System.Numerics.Quaternion(a.x, a.y, a.z, a.w) * new System.Numerics.Quaternion(b.x, b.y, b.z, b.w));
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w); }
    }

    public class Collider : Component { }

    public class CapsuleCollider : Collider
    {
        public int direction = 1;
        public Vector3 center;
        public float height = 2f;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    // Keeps every bool and trigger set on it, so they can be read.
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Animation : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip clip) { Engine.Print("sound: " + gameObject.name + " plays " + (clip ? clip.name : "nothing")); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component { }

    // Kept in a plain file, one "key type value" line each, read at launch and written by Save.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        internal static void Load()
        {
            values.Clear();
            foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
            {
                values[line[0]] = line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)int.Parse(line[2]);
            }
        }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is float ? "f" : "i") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object value) && value is float number ? number : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void SetFloat(string key, float value) { values[key] = value; }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// Each frame lasts a fixed 1/64 second times timeScale, where Unity measures the real
        /// length of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.sceneIndex; } }

        /// <summary>
        /// An unknown name leaves pendingLoad at -1, so nothing loads and nothing is reported;
        /// Unity logs an error.
        /// </summary>
        public static void LoadLevel(string name) { Engine.pendingLoad = Engine.scenes.FindIndex(s => s.Item1 == name); }

        /// <summary>
        /// Returns no AsyncOperation and loads at the end of the current frame, where Unity loads
        /// over several frames.
        /// </summary>
        public static void LoadLevelAsync(int index) { Engine.pendingLoad = index; }

        public static void OpenURL(string url) { Engine.Print("open url: " + url); }

        // Sends OnApplicationQuit to the scripts and saves PlayerPrefs, as the engine does on quitting.
        public static void Quit()
        {
            foreach (MonoBehaviour script in Engine.Scripts())
            {
                Engine.Send(script, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
            Engine.quit = true;
            Engine.Print("quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
    }

    // The engine's loop, driven by the host: the scenes in build order, each frame (Start, Update,
    // the agents, Invoke and coroutines on scaled time, deferred Destroy, then a pending scene load).
    public static class Engine
    {
        public const float FrameTime = 1f / 64;
        internal static List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>>();
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Tuple<MonoBehaviour, double, Action>> timers = new List<Tuple<MonoBehaviour, double, Action>>();
        static List<Tuple<Object, double>> destroys = new List<Tuple<Object, double>>();
        internal static double time, levelLoadTime;
        internal static int sceneIndex, pendingLoad = -1;
        static bool loading;
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        public static void Print(string line) { Console.WriteLine(line); }

        // Starts the game: registers the scenes, reads PlayerPrefs and loads the first scene.
        public static void Launch(params Tuple<string, Action>[] buildOrder)
        {
            scenes = buildOrder.ToList();
            PlayerPrefs.Load();
            time = 0;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            quit = false;
            Load(0);
        }

        // Takes the given object out of the scene, as an asset that Instantiate copies.
        public static GameObject Prefab(GameObject asset)
        {
            objects.Remove(asset);
            return asset;
        }

        // The player's input, where given, comes after Start, as the engine's physics and input
        // events do.
        public static void Frame(Action input = null)
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = Scripts().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                if (Runs(script)) { script.started = true; Send(script, "Start"); }
            }
            input?.Invoke();
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
            {
                if (Runs(script)) Send(script, "Update");
            }
            foreach (AI.NavMeshAgent agent in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AI.NavMeshAgent>()).ToList())
            {
                agent.Move();
            }
            foreach (var timer in timers.Where(t => time >= t.Item2).ToList())
            {
                timers.Remove(timer);
                if (timer.Item1) timer.Item3();
            }
            foreach (var due in destroys.Where(d => time >= d.Item2).ToList())
            {
                destroys.Remove(due);
                Kill(due.Item1);
            }
            if (pendingLoad >= 0) Load(pendingLoad);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
        }

        // Calls a script's method by name, whatever its access; an exception is printed and play goes on.
        public static void Send(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + script.GetType().Name + "." + methodName + ": " + e.InnerException);
            }
        }

        // The enabled scripts of the active objects, in scene order.
        public static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.enabled);
        }

        static bool Runs(MonoBehaviour script) { return script && script.enabled && script.gameObject.activeInHierarchy; }

        internal static void After(MonoBehaviour owner, float delay, Action action)
        {
            timers.Add(Tuple.Create(owner, time + delay, action));
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) After(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0f, () => Step(owner, routine));
        }

        internal static void Destroy(Object obj, float delay) { destroys.Add(Tuple.Create(obj, time + delay)); }

        // Calls Awake on the scripts of an object and its children once they are active in the scene.
        internal static void Wake(GameObject g)
        {
            if (loading || !objects.Contains(g) || !g.activeInHierarchy) return;
            foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)obj;
            objects.Remove(g);
            g.components.ForEach(k => k.destroyed = true);
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
        }

        static void Load(int index)
        {
            pendingLoad = -1;
            objects.ToList().ForEach(Kill);
            timers.Clear();
            destroys.Clear();
            sceneIndex = index;
            levelLoadTime = time;
            Print("scene: " + scenes[index].Item1);
            loading = true;
            scenes[index].Item2();
            loading = false;
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) Wake(g);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// A plain field: Unity's Slider clamps its value to its minValue and maxValue and raises
        /// onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.AI
{
    // Moves its object straight toward the destination at its speed each frame, with no path finding.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        /// <summary>
        /// Never read here; in Unity it slows the agent as it nears its destination.
        /// </summary>
        public bool autoBraking = true;
        Vector3 target;
        bool hasPath;

        // A new destination's path is found at the agent's next step; until then it is pending and
        // its remaining distance reads zero.
        public bool pathPending { get; private set; }

        public Vector3 destination
        {
            get { return target; }
            set { target = value; hasPath = true; pathPending = true; }
        }

        public float remainingDistance { get { return hasPath && !pathPending ? (target - transform.position).magnitude : 0f; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move()
        {
            if (!enabled) return;
            pathPending = false;
            float step = speed * Time.deltaTime, left = remainingDistance;
            if (left == 0f) return;
            // The agent is never turned to face its way, as Unity's agent is when its
            // updateRotation is on.
            transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
        }
    }
}
