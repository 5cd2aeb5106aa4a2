// Stands in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): not the engine, only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed, bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static Object Instantiate(Object original) => Clone(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Clone(original, (position, rotation));

        /// <summary>The whole GameObject is copied, children and components with it; a Component
        /// gives back the copy's matching component. The copy's Awake runs at once when it is active.</summary>
        static Object Clone(Object original, (Vector3 position, Quaternion rotation)? place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(copies);
            foreach (Object o in copies.Values)
                if (o is MonoBehaviour b)
                    for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(b) is Object r && copies.TryGetValue(r, out Object mine))
                                f.SetValue(b, mine);
            copy.name = source.name + "(Clone)";
            if (place.HasValue)
            {
                copy.transform.position = place.Value.position;
                copy.transform.rotation = place.Value.rotation;
            }
            copy.Enter();
            if (copy.activeInHierarchy)
                copy.Wake();
            return original is GameObject ? copy : copies[original];
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Engine.destroys.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool inScene, kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Enter();
        }

        GameObject() { }

        public Transform transform => (Transform)components[0];
        public Renderer renderer => GetComponent<Renderer>();
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Switching an object on here only runs the Awake calls still pending in its tree, and
        /// switching it off only drops coroutines whose owners are now inactive; Unity also sends
        /// OnEnable and OnDisable to the scripts affected.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (!inScene)
                return;
            if (activeInHierarchy)
                Wake();
            else
                Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Neither AddComponent overload runs Awake on the new component, whereas Unity's
        /// AddComponent calls Awake at once when the object is active.
        /// </summary>
        public Component AddComponent(string className) => Attach((Component)Activator.CreateInstance(
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null)));
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        internal void Enter()
        {
            foreach (GameObject g in Tree().Where(g => !g.inScene))
            {
                g.inScene = true;
                Engine.objects.Add(g);
            }
        }

        internal void Wake()
        {
            foreach (MonoBehaviour b in Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (!b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Engine.Call(b, "Awake");
                }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject { name = name, tag = tag, active = active };
            copies[this] = copy;
            foreach (Component c in components)
                copies[c] = copy.Attach(c.Copy());
            foreach (Transform child in transform.children)
            {
                Transform childCopy = child.gameObject.CopyTree(copies).transform;
                childCopy.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public Renderer renderer => go.renderer;
        public Camera camera => go.GetComponent<Camera>();
        public string tag => go.tag;
        public T GetComponent<T>() where T : class => go.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public enum Space { World, Self }

    /// <summary>Position and rotation are kept relative to the parent; a parent's scale is not applied to its children.</summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }
}
