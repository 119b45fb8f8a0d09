// Stand-in for Unity's player loop and scene loading: the part that the host (example/, tests/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        public static bool quit;
        public static bool mouseButton;
        public static List<string> labels = new List<string>();
        internal static bool loading;
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static List<Object> destroyed = new List<Object>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string nextScene;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            nextScene = name;
        }

        public static void Start(string name)
        {
            LoadScene(name);
            EndFrame();
        }

        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Round(seconds / Time.deltaTime));
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
            {
                foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                {
                    behaviour.Wake();
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                }
                // FixedUpdate runs once per frame here, unlike Unity, which runs it on its own
                // fixed step, zero or more times a frame.
                Call("FixedUpdate");
                Contacts();
                Call("Update");
                // A coroutine stops here only when it ends or its owner is removed, whereas Unity
                // also stops it when the owner's object is deactivated.
                foreach (var coroutine in coroutines.ToArray())
                    if (!coroutine.owner.gameObject.components.Contains(coroutine.owner) || !coroutine.routine.MoveNext())
                        coroutines.Remove(coroutine);
                foreach (AudioSource source in Live<AudioSource>())
                    source.Advance(Time.deltaTime);
                labels.Clear();
                Call("OnGUI");
                EndFrame();
            }
        }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.SelectMany(o => o.components).OfType<T>().ToArray()
                .Where(c => (c as Behaviour)?.enabled != false && c.gameObject.activeInHierarchy);
        }

        static void Call(string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                behaviour.Call(method, args);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        static void Contacts()
        {
            Collider[] colliders = Live<Collider>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    // Two colliders touch here when their positions differ by under 1 on every
                    // axis, whatever their shape, and OnTriggerEnter goes to both of them; Unity
                    // tests the colliders' real bounds and needs a Rigidbody and a trigger
                    // collider.
                    if (colliders[i].gameObject != colliders[j].gameObject && Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1)
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var (first, second) in now.Except(touching))
            {
                Trigger(first, second);
                Trigger(second, first);
            }
            touching = now;
        }

        static void Trigger(Collider self, Collider other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                behaviour.Call("OnTriggerEnter", other);
        }

        static void EndFrame()
        {
            foreach (Object obj in destroyed.ToArray())
                Remove(obj);
            destroyed.Clear();
            if (nextScene == null)
                return;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToArray())
                Remove(root);
            sceneName = nextScene;
            nextScene = null;
            loading = true;
            scenes[sceneName]();
            loading = false;
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                behaviour.Wake();
        }

        static void Remove(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform)
                Remove(child.gameObject);
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
            kept.Remove(gameObject);
            gameObject.components.Clear();
        }
    }
}
