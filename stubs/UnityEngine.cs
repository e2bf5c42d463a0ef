// Stand-in for the Unity engine: a plain stand-in with only the members the scripts call,
// plus Engine, the frame loop that Unity itself would run. Unity is not rebuilt here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override string ToString()
        {
            return name;
        }

        // A clone with its components and children; references into the original point at the clone's own parts.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = Copy(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component copy in map.Values.OfType<Component>())
            {
                for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields that hold an Object directly are redirected. References
                        // inside arrays or lists keep pointing at the original, whereas Unity
                        // remaps those too.
                        Object value = field.GetValue(copy) as Object;
                        if (value != null && map.ContainsKey(value))
                        {
                            field.SetValue(copy, map[value]);
                        }
                    }
                }
            }
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                // MemberwiseClone copies private fields too and shares arrays with the original.
                // Unity copies only serialized fields and gives the clone its own arrays.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            foreach (Type type in components)
            {
                AddComponent(type);
            }
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            // Awake waits for the next Engine.Frame here. Unity runs it inside AddComponent or
            // Instantiate when the object is active.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never defined gives null here, while Unity throws.
            return Engine.scene.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            // A message with no receiver is silent here, while Unity's default logs an error.
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string ToString()
        {
            return gameObject.name;
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.timers.RemoveAll(t => t.routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a plain world position: moving a parent leaves its children where they are,
        /// unlike in Unity, where children move with it.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 euler = rotation.eulerAngles;
            // This adds Euler angles instead of rotating in local space, and a negative angle
            // stays negative: 0 - 10 gives -10, where Unity reports 350.
            rotation = Quaternion.Euler((euler.x + xAngle) % 360f, (euler.y + yAngle) % 360f, (euler.z + zAngle) % 360f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    // Holds Euler angles, which is all the scripts need of a rotation.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WheelCollider : Component
    {
        public bool isGrounded = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // With no active MainCamera-tagged object, this throws NullReferenceException; Unity
            // returns null.
            get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true until Stop is called, whereas in Unity it turns false when the
            // clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // No scene files exist and nothing is fetched: each call prints what it would load or open, and keeps it.
    public static class Application
    {
        public static string loadedLevelName;
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel: " + name);
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    // Kept for real in PlayerPrefs.txt (key=value lines) in the working directory.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // The engine's own part, not a Unity API: the live scene and the frame loop.
    public static class Engine
    {
        public class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float due;
        }

        public static List<GameObject> scene = new List<GameObject>();
        public static KeyCode? keyDown;
        public static List<Timer> timers = new List<Timer>();
        static HashSet<Component> awoken = new HashSet<Component>();
        static HashSet<Component> started = new HashSet<Component>();

        public static void Clear()
        {
            scene.Clear();
            timers.Clear();
            awoken.Clear();
            started.Clear();
            Time.time = 0;
            Time.frameCount = 0;
        }

        // Keeps the object and its children out of the scene until instantiated.
        public static void MakePrefab(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.frameCount++;
            ForEachLive(b => { if (awoken.Add(b)) Call(b, "Awake"); });
            // A script created during this pass gets Start before its Awake, which comes the next
            // frame. Unity always runs Awake first.
            ForEachLive(b => { if (b.enabled && started.Add(b)) Call(b, "Start"); });
            ForEachLive(b => { if (b.enabled && started.Contains(b)) Call(b, "Update"); });
            // Coroutines of hidden objects keep running here, whereas Unity stops them when the
            // object is deactivated.
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.due < Time.time && timers.Remove(timer))
                {
                    if (timer.routine == null) Call(timer.owner, timer.method);
                    else Resume(timer.owner, timer.routine);
                }
            }
            keyDown = null;
        }

        static void ForEachLive(Action<MonoBehaviour> action)
        {
            for (int i = 0; i < scene.Count; i++)
            {
                if (!scene[i].activeInHierarchy) continue;
                foreach (MonoBehaviour behaviour in scene[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    action(behaviour);
                }
            }
        }

        public static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
                // A yielded nested IEnumerator is not waited for, only one frame passes, whereas
                // Unity waits until it finishes.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds) });
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        // Calls a script's method by name, private or public, as Unity does; what it throws is printed.
        public static void Call(object target, string method, object value = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            try
            {
                info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
