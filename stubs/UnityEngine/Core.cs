// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call. The player loop that drives it is
// EngineHost in Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        internal int instanceId = ++lastInstanceId;
        static int lastInstanceId;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>The first component of the type on an active object, in creation order.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in EngineHost.components.ToArray())
            {
                if (type.IsInstanceOfType(c) && c && c.gameObject.activeInHierarchy)
                    return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)EngineHost.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            // Destroy takes effect at once here, so the object already reads as false on the next
            // line. Unity's Destroy only takes effect at the end of the current frame.
            EngineHost.DestroyNow(obj);
        }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++lastInstanceId;
            return copy;
        }

        public override string ToString()
        {
            // Only the name is returned. Unity's ToString adds the type in parentheses, as in
            // "Player (UnityEngine.GameObject)".
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Transform transformComponent;
        bool isActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.gameObjects.Add(this);
            transformComponent = AddComponent<Transform>();
        }

        public Transform transform { get { return transformComponent; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return isActive; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!isActive || destroyed) return false;
                Transform parent = transformComponent == null ? null : transformComponent.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value == isActive) return;
            if (value)
            {
                isActive = true;
                if (activeInHierarchy) EngineHost.Activate(this);
            }
            else
            {
                List<Component> wasActive = activeInHierarchy ? EngineHost.ActiveBehaviours(this) : null;
                isActive = false;
                if (wasActive != null) EngineHost.Disable(wasActive);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T)) && transformComponent != null)
                return ReplaceTransform<T>();
            T c = new T();
            c.owner = this;
            components.Add(c);
            EngineHost.components.Add(c);
            if (EngineHost.running && activeInHierarchy) EngineHost.Wake(c);
            return c;
        }

        T ReplaceTransform<T>() where T : Component, new()
        {
            T c = new T();
            Transform old = transformComponent, t = c as Transform;
            c.owner = this;
            t.localPosition = old.localPosition;
            t.localScale = old.localScale;
            t.localAngle = old.localAngle;
            t.children = old.children;
            foreach (Transform child in t.children) child.parentTransform = t;
            t.parentTransform = old.parentTransform;
            if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf(old)] = t;
            components[components.IndexOf(old)] = c;
            EngineHost.components[EngineHost.components.IndexOf(old)] = c;
            transformComponent = t;
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && c) return found;
            return default(T);
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type && c) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T t && c) found.Add(t);
            foreach (Transform child in transformComponent.children.ToArray())
                child.gameObject.CollectInChildren(found, includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // When no component has the method, nothing is reported. By default, Unity's
            // SendMessage logs an error that the message has no receiver.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && c) EngineHost.CallMethod(c, methodName, value);
        }

        /// <summary>
        /// Tags are not checked against a defined list here, so an undefined tag just gives null.
        /// Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.gameObjects.ToArray())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineHost.gameObjects.ToArray())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            // The whole argument is compared with each object's name, so a path such as "a/b"
            // matches nothing. Unity's GameObject.Find treats slashes as a path down the
            // hierarchy.
            foreach (GameObject go in EngineHost.gameObjects.ToArray())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transformComponent; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (!EngineHost.running || !awoken || !gameObject.activeInHierarchy) return;
                EngineHost.CallMethod(this, value ? "OnEnable" : "OnDisable", null);
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Calls the method by name after the delay, on scaled game time.</summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.Schedule(this, methodName, time, -1f, null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.Schedule(this, methodName, time, repeatRate, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.Cancel(this, methodName);
        }

        public void CancelInvoke()
        {
            EngineHost.Cancel(this, null);
        }
    }

    /// <summary>
    /// Position, scale and rotation about z. The world position is the parent's world position
    /// plus the local position; a parent's scale and rotation are not carried down.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float localAngle;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, eulerAngles.z); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, parentTransform == null ? localAngle : parentTransform.eulerAngles.z + localAngle); }
            set { localAngle = parentTransform == null ? value.z : value.z - parentTransform.eulerAngles.z; }
        }

        public Transform parent { get { return parentTransform; } }

        /// <summary>Keeps the world position unless worldPositionStays is false.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            List<Component> before = wasActive ? EngineHost.ActiveBehaviours(gameObject) : null;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) position = world;
            bool isActive = gameObject.activeInHierarchy;
            if (EngineHost.running && wasActive != isActive)
            {
                if (isActive) EngineHost.Activate(gameObject);
                else EngineHost.Disable(before);
            }
        }

        /// <summary>A direct child by name, active or not; a path "a/b" goes down level by level.</summary>
        public Transform Find(string name)
        {
            Transform at = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in at.children)
                    if (child.gameObject.name == part) { next = child; break; }
                if (next == null) return null;
                at = next;
            }
            return at;
        }
    }

    /// <summary>A UI transform whose anchored position is its local x and y (anchors at the centre).</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
