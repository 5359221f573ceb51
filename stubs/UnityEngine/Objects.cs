// Stand-in for the Unity engine, not Unity: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool IsDestroyed => false;

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys a GameObject and its children at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        public static Object[] FindObjectsOfType(Type type) =>
            Engine.Live().SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray<Object>();

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keepOnLoad = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, keepOnLoad;

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        internal override bool IsDestroyed => destroyed;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => Attach((T)Activator.CreateInstance(typeof(T), true));

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);

        /// <summary>Calls the named method on every behaviour of this object.</summary>
        public void SendMessage(string methodName) => Engine.Send(this, methodName);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool IsDestroyed => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The copy Instantiate puts on a clone: every field copied.</summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>Position and rotation. A child keeps its offset from its parent and moves with it.</summary>
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // A parent's rotation plays no part here; in Unity a child's position and rotation
            // turn with its parent.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation { get; set; }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 right => rotation.Rotate(Vector3.right);

        public void Translate(Vector3 translation) => position += rotation.Rotate(translation);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation.Rotate(translation);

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
            }
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Calls the named method once Time.time has moved on by time seconds.</summary>
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, null, time);

        /// <summary>Runs to the first yield now, then on as the yielded values allow.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }
}
