// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, ScriptableObject). It is not Unity: just enough for the game's scripts
// to run under the host in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// A destroyed object converts to false and compares equal to null, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Returns only the name, unlike Unity, whose ToString also gives the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            // A component passed here takes its whole game object and that object's children with
            // it, unlike Unity, which removes only that component.
            GameObject gameObject = obj as GameObject ?? (obj as Component)?.gameObject;
            if (gameObject != null) Host.DestroyTree(gameObject);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject gameObject = obj as GameObject ?? (obj as Component)?.gameObject;
            if (gameObject != null) gameObject.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Host.Instantiate(original);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T asset = new T();
            asset.name = typeof(T).Name;
            return asset;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool inScene = true;
        internal bool kept;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            Host.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Whether the object is in the running scene: not a prefab, not destroyed.
        /// </summary>
        internal bool Live { get { return inScene && !destroyed; } }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component component = Attach(componentType);
            if (Live && activeInHierarchy && !Host.Building) Host.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
                if (component is T item) found.Add(item);
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            List<GameObject> tree = transform.Tree();
            List<bool> before = tree.ConvertAll(item => item.activeInHierarchy);
            activeSelfValue = value;
            if (!Live || Host.Building) return;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy) continue;
                foreach (Component component in tree[i].components.ToArray())
                {
                    if (tree[i].activeInHierarchy) Host.Wake(component);
                    else Host.Sleep(component);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        /// <summary>
        /// Copies what a scene file would hold, the public fields, from a prefab's component into
        /// its clone; remap points references into the copied hierarchy at the copies.
        /// </summary>
        internal virtual void CopyFrom(Component source, Func<object, object> remap)
        {
            // Copies only public, non-readonly instance fields, unlike Unity's Instantiate, which
            // also copies private fields marked SerializeField.
            foreach (System.Reflection.FieldInfo field in GetType().GetFields())
                if (!field.IsStatic && !field.IsInitOnly) field.SetValue(this, remap(field.GetValue(source)));
        }
    }

    public class Transform : Component
    {
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;

        /// <summary>
        /// Only the parents' offsets are added, unlike Unity's Transform, which also applies the
        /// parents' rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.position + localPositionValue; }
            set { localPositionValue = parentValue == null ? value : value - parentValue.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentValue; }
            set
            {
                Vector3 world = position;
                if (parentValue != null) parentValue.children.Remove(this);
                parentValue = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return parentValue == null ? this : parentValue.root; } }

        /// <summary>
        /// This object and every descendant, parents before children.
        /// </summary>
        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { gameObject };
            foreach (Transform child in children.ToArray()) tree.AddRange(child.Tree());
            return tree;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so switching it sends no OnEnable or OnDisable message, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy || !gameObject.Live)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { Host.StopCoroutines(this); }
    }
}
