// Stand-in for the Unity engine, not Unity's code. StandInEngine is the stand-in's own and not an
// engine API: with it the start hands in the scene builders and runs the frames, as the engine's
// player loop would. SceneManager is the engine's, backed by it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandInEngine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static Action[] scenes;

        /// <summary>
        /// The builders of the scenes, by build index; each creates its scene's objects and sets
        /// their fields.
        /// </summary>
        public static void SetScenes(params Action[] builders) => scenes = builders;

        /// <summary>
        /// One frame of the given step: Start what is new, Update what is active, then carry out the
        /// Destroys.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step;
            Wake(roots);
            foreach (MonoBehaviour behaviour in Active(roots))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Active(roots))
            {
                if (behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            DestroyPending();
        }

        public static void SendPause(bool pause)
        {
            foreach (MonoBehaviour behaviour in Active(roots))
            {
                Send(behaviour, "OnApplicationPause", pause);
            }
        }

        /// <summary>
        /// Destroys every object, so that OnDestroy runs, and forgets the PlayerPrefs read so far.
        /// </summary>
        public static void Quit()
        {
            DestroyAll();
            PlayerPrefs.Forget();
        }

        internal static void LoadScene(int index)
        {
            DestroyAll();
            scenes[index]();
            Wake(roots);
            DestroyPending();
        }

        internal static void Wake(IEnumerable<Transform> tops)
        {
            foreach (MonoBehaviour behaviour in Active(tops))
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        static List<MonoBehaviour> Active(IEnumerable<Transform> tops)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            void Walk(Transform transform)
            {
                if (!transform.gameObject.activeSelf)
                {
                    return;
                }
                foreach (Component component in transform.gameObject.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        found.Add(behaviour);
                    }
                }
                transform.children.ForEach(Walk);
            }
            new List<Transform>(tops).ForEach(Walk);
            return found;
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void DestroyPending()
        {
            List<GameObject> now = new List<GameObject>(pending);
            pending.Clear();
            now.ForEach(Destroy);
        }

        static void DestroyAll()
        {
            pending.Clear();
            new List<Transform>(roots).ForEach(root => Destroy(root.gameObject));
        }

        static void Destroy(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            Transform parent = gameObject.transform.parent;
            (parent?.children ?? roots).Remove(gameObject.transform);
            void Kill(Transform transform)
            {
                foreach (Component component in transform.gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && behaviour.awoken)
                    {
                        Send(behaviour, "OnDestroy");
                    }
                    component.destroyed = true;
                }
                transform.gameObject.destroyed = true;
                transform.children.ForEach(Kill);
            }
            Kill(gameObject.transform);
        }
    }
}
