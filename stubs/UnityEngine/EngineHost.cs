// Stand-in for the Unity engine (not Unity's code): the host side that plays the engine's loop for the
// example and the tests: the scene's object list, frames, Instantiate's copies and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

        /// <summary>The objects in the scene, children included, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return scene; } }

        /// <summary>Exceptions that scripts threw in lifecycle or message calls (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>
        /// One frame of dt seconds: pending OnEnable and Start, a physics step, Update, the destroys
        /// that are due, then a scene load asked for during the frame.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.frameCount++;
            while (Activate())
            {
            }
            Physics2D.Step(dt);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (!b.destroyed && b.isActiveAndEnabled)
                {
                    b.Send("Update");
                }
            }
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                destroyQueue[i] = new KeyValuePair<Object, float>(destroyQueue[i].Key, destroyQueue[i].Value - dt);
            }
            foreach (var due in destroyQueue.Where(d => d.Value <= 0f).ToList())
            {
                destroyQueue.Remove(due);
                Remove(due.Key, true);
            }
            SceneManager.EndOfFrame();
        }

        /// <summary>Runs a frame count of frames of dt seconds.</summary>
        public static void Frames(int count, float dt)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(dt);
            }
        }

        /// <summary>Empties the scene and forgets prefabs, input, the active scene and its handlers.</summary>
        public static void Clear()
        {
            ClearScene();
            Resources.Reset();
            SceneManager.Reset();
            Input.Reset();
            Errors.Clear();
        }

        internal static void ClearScene()
        {
            foreach (GameObject g in scene.ToList())
            {
                Remove(g, true);
            }
            destroyQueue.Clear();
            Physics2D.Reset();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // OnEnable for behaviours that became active and enabled, then Start for those not yet started.
        static bool Activate()
        {
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
            {
                bool on = b.isActiveAndEnabled;
                if (on && !b.enableSent && !b.destroyed)
                {
                    b.enableSent = true;
                    b.Send("OnEnable");
                }
                else if (!on)
                {
                    b.enableSent = false;
                }
            }
            List<MonoBehaviour> toStart = all.Where(b => !b.started && b.isActiveAndEnabled && !b.destroyed).ToList();
            foreach (MonoBehaviour b in toStart)
            {
                b.started = true;
                b.Send("Start");
            }
            return toStart.Count > 0;
        }

        /// <summary>Takes an object out of the scene with its children, destroyed or kept as a prefab.</summary>
        internal static void Remove(Object obj, bool destroy)
        {
            if (obj is Component c)
            {
                c.destroyed = destroy;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)obj;
            foreach (Transform child in g.transform.children.ToList())
            {
                Remove(child.gameObject, destroy);
            }
            scene.Remove(g);
            if (destroy)
            {
                g.destroyed = true;
                g.components.ForEach(x => x.destroyed = true);
                if (g.transform.parent != null && !g.transform.parent.gameObject.destroyed)
                {
                    g.transform.SetParent(null);
                }
            }
        }

        /// <summary>Instantiate's copy: the object, its components and children, with references inside it pointed at the copies.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, parent, map, original.name + "(Clone)");
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
            {
                foreach (var f in b.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                {
                    if (f.GetValue(b) is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(b, mapped);
                    }
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, string name)
        {
            var copy = new GameObject(name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                map[c] = copy.Attach(c.Copy());
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map, child.gameObject.name);
            }
            return copy;
        }
    }
}
