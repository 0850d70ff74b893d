// Stand-in for the Unity engine (not the engine): objects, the scene hierarchy, components and the
// MonoBehaviour life cycle, run frame by frame by PlayerLoop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Clones the object with copies of its components and children; references inside the clone point at the clone.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Clones are made with a memberwise copy. That copies every field, private and
            // unserialized ones included, where Unity copies only serialized fields. A cloned
            // component shares the original's lists and arrays instead of getting copies.
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.CloneTree(map);
            foreach (var component in map.Values.OfType<Component>().ToList())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped)) { field.SetValue(component, mapped); }
                    }
                }
            }
            copy.transform.position = original.transform.position;
            copy.RefreshTree();
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) { PlayerLoop.pendingDestroy.Add(obj); }
        }

        /// <summary>
        /// Does nothing in this stub; in Unity it keeps the object alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        bool activeSelfFlag = true;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            all.Add(this);
        }

        public Transform transform
        {
            get
            {
                if (destroyed) { throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); }
                return ownTransform;
            }
        }

        public bool activeInHierarchy => activeSelfFlag && (ownTransform.parentTransform == null || ownTransform.parentTransform.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) { return; }
            activeSelfFlag = value;
            RefreshTree();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) { return default; }
            T own = GetComponent<T>();
            if (own != null) { return own; }
            foreach (Transform child in ownTransform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) { return found; }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Refresh();
            return component;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);

        void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) { PlayerLoop.behaviours.Add(behaviour); }
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in ownTransform.children.ToList())
            {
                foreach (GameObject g in child.gameObject.SelfAndDescendants()) { yield return g; }
            }
        }

        internal void RefreshTree()
        {
            foreach (GameObject g in SelfAndDescendants().ToList()) { g.Refresh(); }
        }

        /// <summary>Sends Awake, OnEnable and OnDisable to the behaviours whose state no longer matches.</summary>
        internal void Refresh()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) { behaviour.Refresh(); }
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name + "(Clone)");
            copy.activeSelfFlag = activeSelfFlag;
            map[this] = copy;
            map[ownTransform] = copy.ownTransform;
            copy.ownTransform.localPosition = ownTransform.localPosition;
            foreach (Component component in components.Where(c => c is not Transform))
            {
                Component clone = component.CloneFor(copy);
                map[component] = clone;
                copy.Attach(clone);
            }
            foreach (Transform child in ownTransform.children)
            {
                GameObject childCopy = child.gameObject.CloneTree(map);
                childCopy.ownTransform.parentTransform = copy.ownTransform;
                copy.ownTransform.children.Add(childCopy.ownTransform);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            foreach (GameObject g in SelfAndDescendants().ToList())
            {
                foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>()) { behaviour.Disable(); if (behaviour.awoken) { behaviour.Send("OnDestroy"); } }
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        internal virtual Component CloneFor(GameObject copy)
        {
            var clone = (Component)MemberwiseClone();
            clone.owner = copy;
            return clone;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;

        /// <summary>
        /// There is no rotation or scale here, so a world position is just the sum of local
        /// positions up the parent chain; Unity also applies the parents' rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                owner.RefreshTree();
            }
        }

        public void Translate(Vector3 translation) => position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set { enabledFlag = value; (this as MonoBehaviour)?.Refresh(); }
        }

        public bool isActiveAndEnabled => enabledFlag && !destroyed && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, enableSent, started;

        internal override Component CloneFor(GameObject copy)
        {
            var clone = (MonoBehaviour)base.CloneFor(copy);
            clone.awoken = clone.enableSent = clone.started = false;
            return clone;
        }

        internal void Refresh()
        {
            if (destroyed) { return; }
            if (owner.activeInHierarchy && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (isActiveAndEnabled && !enableSent)
            {
                enableSent = true;
                Send("OnEnable");
            }
            else if (!isActiveAndEnabled) { Disable(); }
        }

        internal void Disable()
        {
            if (!enableSent) { return; }
            enableSent = false;
            Send("OnDisable");
        }

        /// <summary>Calls the message method if the behaviour has one; an exception is logged and play goes on.</summary>
        internal void Send(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            try { method?.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    /// <summary>Does the engine's part each frame: Start, Update, the pending destroys, then clears the one-frame input.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        public static void RunFrame()
        {
            bool startedAny;
            do
            {
                startedAny = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (behaviour.started || !behaviour.isActiveAndEnabled) { continue; }
                    behaviour.started = startedAny = true;
                    behaviour.Send("Start");
                }
            } while (startedAny);

            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled) { behaviour.Send("Update"); }
            }

            foreach (Object obj in pendingDestroy.ToArray())
            {
                if (obj is GameObject go) { go.DestroyNow(); }
                else if (obj is Component component) { (component as MonoBehaviour)?.Disable(); component.destroyed = true; }
            }
            if (pendingDestroy.Count > 0)
            {
                pendingDestroy.Clear();
                GameObject.all.RemoveAll(g => g.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                foreach (GameObject g in GameObject.all)
                {
                    g.transform.children.RemoveAll(c => c.destroyed);
                    g.components.RemoveAll(c => c.destroyed);
                }
            }
            Input.EndFrame();
        }

        /// <summary>A key typed during the next frame.</summary>
        public static void TypeKey(KeyCode key) => Input.typed.Add(key);

        /// <summary>A mouse button released at a screen point during the next frame.</summary>
        public static void MouseUp(int button, Vector3 screenPoint)
        {
            Input.released.Add(button);
            Input.mousePosition = screenPoint;
        }

        public static void Scroll(float delta) => Input.mouseScrollDelta = new Vector2(0, delta);
    }
}
