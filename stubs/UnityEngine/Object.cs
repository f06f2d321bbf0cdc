// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static int count;
        internal int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, since any other original becomes null after
            // the cast. Unity also accepts a component and returns the matching component on the
            // copy.
            GameObject copy = EngineHost.Copy(original as GameObject, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return EngineHost.Copy(original as GameObject, parent) as T;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            EngineHost.destroyQueue.Add(new KeyValuePair<Object, float>(obj, t));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        /// <summary>With typeof(RectTransform) among the types the object gets a RectTransform, as UI objects do.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(t);
            }
            EngineHost.scene.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// In this stub only the flag changes: OnEnable waits for the next frame's activation pass
        /// and no OnDisable is ever sent. Unity calls them at once inside SetActive.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public static GameObject Find(string name)
        {
            return EngineHost.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        /// <summary>
        /// Setting name on a component goes to the base field and has no visible effect here, since
        /// the getter reads the game object's name. In Unity, setting it renames the game object.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        /// <summary>The copy that Instantiate puts on the new object.</summary>
        internal virtual Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.id = ++count;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal bool started;
        internal bool enableSent;

        /// <summary>Calls a lifecycle or message method by name, as Unity does; an exception is logged.</summary>
        internal void Send(string method, params object[] args)
        {
            string key = GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                }
                methods[key] = m;
            }
            try
            {
                m?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // A copy is a new instance (its own initial private state) with the public fields of this one.
        internal override Component Copy()
        {
            Component copy = (Component)Activator.CreateInstance(GetType());
            // Only public fields carry over, with arrays shallow-cloned. Unity's copy also carries
            // private fields marked SerializeField.
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object value = f.GetValue(this);
                f.SetValue(copy, value is Array a ? a.Clone() : value);
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation = Quaternion.identity;

        // Plainly: a child sits at its parent's position plus its local offset times the parent's world
        // scale, so a child mirrors when its parent's x scale flips (no parent rotation).
        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                Vector3 s = parentTransform.worldScale;
                return parentTransform.position + new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentTransform.worldScale;
                Vector3 offset = value - parentTransform.position;
                localPosition = new Vector3(offset.x / s.x, offset.y / s.y, offset.z / s.z);
            }
        }

        Vector3 worldScale
        {
            get
            {
                Vector3 s = parentTransform == null ? new Vector3(1f, 1f, 1f) : parentTransform.worldScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }
        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keep = position;
                SetParent(value);
                position = keep;
            }
        }

        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition;
    }
}
