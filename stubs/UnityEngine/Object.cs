// Stand-in for the Unity engine, not Unity's code: objects, components and the scene's hierarchy,
// with only the members that the game's code and its start call.
// A transform's world position is its parent's world position plus its localPosition; parents'
// rotation and scale are not applied.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies the object with its children and components under parent, keeping its local
        /// position; the copy's MonoBehaviours get Awake at once and Start before their first Update.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy(parent);
            copy.name += "(Clone)";
            if (copy.activeInHierarchy)
            {
                StandInEngine.Wake(new[] { copy.transform });
            }
            return copy;
        }

        /// <summary>
        /// Carried out after the current step: the object and its children leave the scene and
        /// OnDestroy runs on their MonoBehaviours.
        /// </summary>
        public static void Destroy(Object obj) => StandInEngine.pending.Add((GameObject)obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            StandInEngine.roots.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        /// <summary>
        /// The active object at a path of names from a root object, such as "Canvas/亚洲Panel".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/', 2);
            foreach (Transform root in StandInEngine.roots)
            {
                Transform found = root.gameObject.name != path[0] ? null : path.Length == 1 ? root : root.Find(path[1]);
                if (found is not null && found.gameObject.activeInHierarchy)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components)
            {
                if (component is not Transform)
                {
                    copy.Attach(component.Clone());
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// Field values are copied; each copy gets its own events, without run-time listeners.
        /// </summary>
        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(this) is UnityEventBase unityEvent)
                {
                    field.SetValue(copy, Activator.CreateInstance(unityEvent.GetType()));
                }
            }
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Gets the messages Awake, Start, Update, OnDestroy and OnApplicationPause by name, whatever
    /// their access.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Vector3 up => localRotation * new Vector3(0, 1, 0);

        /// <summary>
        /// Setting the parent keeps the local position; every caller here sets it afterwards.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                (parentTransform?.children ?? StandInEngine.roots).Remove(this);
                parentTransform = value;
                (value?.children ?? StandInEngine.roots).Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// A child by name, or a path of names with '/'; inactive children are found too.
        /// </summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (found is null)
                {
                    return null;
                }
            }
            return found;
        }
    }
}
