// Stand-in for the Unity engine's player loop: the host that Unity would be. It keeps the scene's
// objects, sends the script messages, runs coroutines and frames, loads scenes, and takes the
// host's own calls (not Unity API): register and load scenes, run frames, click, press, draw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public static class Host
    {
        /// <summary>
        /// Unscaled seconds of one frame.
        /// </summary>
        public const float Step = 0.02f;

        private static List<GameObject> objects = new List<GameObject>();
        private static List<Coroutine> coroutines = new List<Coroutine>();
        private static Dictionary<string, Action> scenesByName = new Dictionary<string, Action>();
        private static Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
        private static string pendingScene;
        private static int frameCount;

        internal static bool Building;
        internal static string PressedLabel;
        internal static List<string> Labels = new List<string>();

        public static string ActiveScene { get; private set; }

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            if (buildIndex >= 0) sceneNames[buildIndex] = name;
            scenesByName[name] = build;
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        internal static string SceneName(int buildIndex)
        {
            string name;
            if (!sceneNames.TryGetValue(buildIndex, out name)) throw new ArgumentException("Scene with build index " + buildIndex + " is not registered");
            return name;
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene with its loader,
        /// then sends Awake and OnEnable to what the scene holds.
        /// </summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!scenesByName.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.transform.parent == null && !gameObject.kept) DestroyTree(gameObject);
            ActiveScene = name;
            int first = objects.Count;
            Building = true;
            try { build(); }
            finally { Building = false; }
            WakeAll(objects.GetRange(first, objects.Count - first));
        }

        public static void LoadScene(int buildIndex) { LoadScene(SceneName(buildIndex)); }

        /// <summary>
        /// Keeps a GameObject and its children as a prefab: out of the scene, no messages, no
        /// physics, not drawn.
        /// </summary>
        public static T Prefab<T>(T component) where T : Component
        {
            foreach (GameObject gameObject in component.transform.Tree())
            {
                gameObject.inScene = false;
                objects.Remove(gameObject);
            }
            return component;
        }

        internal static void Add(GameObject gameObject) { objects.Add(gameObject); }

        /// <summary>
        /// One frame: Start for new scripts, the physics step and its messages, Update, coroutines,
        /// OnGUI, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            // Each frame here is exactly Step seconds of unscaled time, whereas Unity's frame time
            // varies with how long the frame took.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += Step;
            foreach (KeyValuePair<int, Action> due in later.FindAll(item => item.Key <= frameCount))
            {
                later.Remove(due);
                due.Value();
            }
            foreach (MonoBehaviour behaviour in Behaviours()) Begin(behaviour);
            // Physics steps once per frame by deltaTime and no FixedUpdate is sent, whereas Unity
            // steps on a fixed timestep, as often as the frame needs, sending FixedUpdate before
            // each step.
            Physics2D.Simulate(Time.deltaTime);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Begin(behaviour);
                if (Running(behaviour)) Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.done && coroutine.frame < frameCount && Time.time >= coroutine.resumeAt) Resume(coroutine);
            coroutines.RemoveAll(coroutine => coroutine.done);
            Labels.Clear();
            // OnGUI is sent once per frame and no LateUpdate comes before it, whereas Unity sends
            // LateUpdate after Update and coroutines, and OnGUI at least twice a frame, for layout
            // and repaint, plus once per input event.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (Running(behaviour)) Send(behaviour, "OnGUI");
            PressedLabel = null;
            Input.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>
        /// Runs frames until the given seconds of game time have passed.
        /// </summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            float unscaledEnd = Time.unscaledTime + seconds;
            while (Time.time < end - 0.0001f && (Time.timeScale > 0f || Time.unscaledTime < unscaledEnd)) Frame();
        }

        /// <summary>
        /// Moves the pointer to a screen point and presses and releases the left button in one frame.
        /// </summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.down = true;
            Input.up = true;
            Frame();
        }

        /// <summary>
        /// Presses the Button on the GameObject of that name, or the OnGUI button of that label, and
        /// runs a frame. Returns what happened, or why it was refused.
        /// </summary>
        public static string Press(string name)
        {
            string refusal = null;
            foreach (GameObject gameObject in objects.ToArray())
            {
                UI.Button button = gameObject.GetComponent<UI.Button>();
                if (gameObject.name != name || button == null) continue;
                string reason = EventSystems.EventSystem.Refusal(button);
                if (reason != null)
                {
                    refusal = refusal ?? reason;
                    continue;
                }
                button.onClick.Invoke();
                Frame();
                return "pressed " + name;
            }
            if (refusal != null) return "refused: " + refusal;
            if (Labels.Contains(name))
            {
                PressedLabel = name;
                Frame();
                return "pressed " + name;
            }
            return "refused: no button named " + name;
        }

        /// <summary>
        /// The renderer stand-in's picture of the frame in text.
        /// </summary>
        public static List<string> Draw()
        {
            List<string> lines = new List<string>();
            Camera camera = Camera.main;
            foreach (GameObject gameObject in objects)
            {
                if (!gameObject.Live || !gameObject.activeInHierarchy) continue;
                Vector3 point = camera != null ? camera.WorldToScreenPoint(gameObject.transform.position) : gameObject.transform.position;
                string place = gameObject.name + " at (" + Number(point.x) + ", " + Number(point.y) + ")";
                foreach (Component component in gameObject.components)
                {
                    SpriteRenderer renderer = component as SpriteRenderer;
                    UI.Image image = component as UI.Image;
                    UI.Text text = component as UI.Text;
                    if (renderer != null && renderer.enabled) lines.Add(place + " sprite " + Named(renderer.sprite) + " colour " + renderer.color);
                    if (image != null && image.enabled) lines.Add(place + " image " + Named(image.sprite) + " colour " + image.color);
                    if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) lines.Add(place + " text \"" + text.text + "\"");
                }
            }
            foreach (GameObject gameObject in objects)
            {
                AudioSource source = gameObject.Live ? gameObject.GetComponent<AudioSource>() : null;
                if (source != null && source.isPlaying) lines.Add("playing " + Named(source.clip) + (source.mute ? " (muted)" : "") + (source.loop ? " looped" : ""));
            }
            lines.Add("timeScale " + Number(Time.timeScale));
            return lines;
        }

        private static string Named(Object asset) { return asset == null ? "none" : asset.name; }

        internal static string Number(float value) { return (Math.Round(value, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>
        /// The scene's objects that have a component of type T, in creation order.
        /// </summary>
        public static List<T> FindAll<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in objects)
                if (gameObject.Live) found.AddRange(gameObject.GetComponents<T>());
            return found;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in objects)
                if (gameObject.Live && gameObject.name == name) return gameObject;
            return null;
        }

        internal static void SendAll(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && Running(behaviour)) Send(behaviour, message, argument);
            }
        }

        /// <summary>
        /// Runs the action at the start of a later frame than the one now running or just run.
        /// </summary>
        internal static void Later(Action action) { later.Add(new KeyValuePair<int, Action>(frameCount + 2, action)); }

        private static List<MonoBehaviour> Behaviours() { return FindAll<MonoBehaviour>(); }

        private static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.Live && behaviour.gameObject.activeInHierarchy;
        }

        private static void Begin(MonoBehaviour behaviour)
        {
            if (!Running(behaviour) || behaviour.started || !behaviour.awoken) return;
            behaviour.started = true;
            Send(behaviour, "Start");
        }

        /// <summary>
        /// Awake once, when the object is first active, then OnEnable.
        /// </summary>
        internal static void Wake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null || behaviour.destroyed) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (Running(behaviour)) Send(behaviour, "OnEnable");
        }

        /// <summary>
        /// Awake and OnEnable to the components of each object that is live and active.
        /// </summary>
        private static void WakeAll(List<GameObject> gameObjects)
        {
            foreach (GameObject gameObject in gameObjects)
                if (gameObject.Live && gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components.ToArray()) Wake(component);
        }

        internal static void Sleep(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null || !behaviour.awoken) return;
            // Every Sleep stops the script's coroutines, whereas Unity stops them when the
            // GameObject goes inactive but lets them run on when only the script's enabled turns
            // false.
            StopCoroutines(behaviour);
            Send(behaviour, "OnDisable");
        }

        internal static void DestroyTree(GameObject root)
        {
            if (root.destroyed) return;
            if (root.transform.parent != null) root.transform.parent = null;
            foreach (GameObject gameObject in root.transform.Tree())
            {
                foreach (Component component in gameObject.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.awoken && !behaviour.destroyed)
                    {
                        StopCoroutines(behaviour);
                        // Only OnDestroy is sent here, even to an active script, whereas Unity
                        // sends OnDisable first when it destroys an enabled script on an active
                        // object.
                        Send(behaviour, "OnDestroy");
                    }
                    component.destroyed = true;
                }
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
        }

        /// <summary>
        /// Sends a message by reflection, whatever its visibility; an IEnumerator result runs as a
        /// coroutine.
        /// </summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            Type type = component.GetType();
            string key = type.FullName + "." + message + "/" + args.Length;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type current = type; current != null && method == null; current = current.BaseType)
                    foreach (MethodInfo candidate in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == message && candidate.GetParameters().Length == args.Length) method = candidate;
                messages[key] = method;
            }
            if (method == null) return;
            object result;
            // An exception from the message reaches the caller and ends the frame, whereas Unity
            // logs it and goes on with the other scripts.
            try { result = method.Invoke(component, args); }
            catch (TargetInvocationException exception) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw(); throw; }
            IEnumerator routine = result as IEnumerator;
            if (routine != null) ((MonoBehaviour)component).StartCoroutine(routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        private static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            // Only WaitForSeconds is waited out; any other yielded value, a nested coroutine
            // included, resumes after one frame, whereas Unity waits for a nested coroutine to
            // finish.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.frame = frameCount;
            coroutine.resumeAt = wait == null ? 0f : Time.time + wait.seconds - 0.0001f;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines)
                if (coroutine.owner == (object)owner) coroutine.done = true;
        }

        /// <summary>
        /// Clones the whole GameObject hierarchy of the original with its components and their
        /// public fields; fields that referred into the hierarchy point at the copies.
        /// </summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool building = Building;
            Building = true;
            GameObject copy = Clone(source, null, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform)) ((Component)pair.Value).CopyFrom(from, value => value != null && map.ContainsKey(value) ? map[value] : value);
            }
            Building = building;
            copy.name = source.name + "(Clone)";
            if (!Building) WakeAll(copy.transform.Tree());
            return (T)map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            // Of the Transform, only the local position and parent carry over, whereas Unity's
            // clone keeps rotation and scale as well.
            copy.transform.localPositionValue = source.transform.localPositionValue;
            foreach (Component component in source.components)
                if (!(component is Transform)) map[component] = copy.Attach(component.GetType());
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
