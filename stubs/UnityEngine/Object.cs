// Stand-in for the Unity engine's Object, GameObject, Component and Transform: a plain scene tree, no renderer.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal object Clone() => MemberwiseClone();

        // Copies the object with its children and components; fields that pointed inside the original point at the copies.
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // Only a game object can be copied in this stub. Unity also clones a lone component or
            // asset, and it names the copy after the original with "(Clone)" added, while this
            // copy keeps the same name.
            GameObject copy = ((GameObject)original).Copy(copies);
            foreach (object o in copies.Values)
                for (var type = o.GetType(); type != null; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(MonoBehaviour.Flags | BindingFlags.DeclaredOnly))
                        if (field.GetValue(o) is object value && copies.TryGetValue(value, out object inside))
                            field.SetValue(o, inside);
            copy.transform.parent = null;
            // Awake runs here on every copied script, inactive ones too. In Unity, a script on an
            // inactive object gets Awake only once it becomes active.
            foreach (MonoBehaviour behaviour in copy.GetComponentsInChildren<MonoBehaviour>(true)) behaviour.Added();
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Textures and materials hold nothing but what they were given: only a game object has more to release.
            if (!(obj is GameObject go)) return;
            // Unity delays destruction to the end of the frame and also destroys a component or
            // asset passed in. Here the tree leaves the scene and gets OnDestroy at once.
            foreach (GameObject g in go.Tree(true))
            {
                GameObject.all.Remove(g);
                foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>()) behaviour.Call("OnDestroy");
            }
            go.transform.parent = null;
        }

        // No scene is ever unloaded here: everything stays.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        private string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Added();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component =>
            Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal IEnumerable<GameObject> Tree(bool includeInactive) =>
            includeInactive || activeInHierarchy
                ? transform.children.ToList().SelectMany(t => t.gameObject.Tree(includeInactive)).Prepend(this)
                : Enumerable.Empty<GameObject>();

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject g in Tree(true)) g.activeSelf = state;
        }

        // Calls the named method, private or public, with the value if it takes one, on every script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            var receivers = components.OfType<MonoBehaviour>()
                .Select(b => (behaviour: b, method: b.GetType().GetMethod(methodName, MonoBehaviour.Flags)))
                .Where(r => r.method != null).ToList();
            if (receivers.Count == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (var (behaviour, method) in receivers)
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        // An active object by name, or by its path of names from the root.
        public static GameObject Find(string name) =>
            all.FirstOrDefault(g => g.activeInHierarchy && ("/" + g.path).EndsWith("/" + name));

        internal GameObject Copy(Dictionary<object, object> copies)
        {
            var go = (GameObject)Clone();
            copies[this] = go;
            all.Add(go);
            // MemberwiseClone copies every field, private and non-serialized ones too. Unity's
            // Instantiate copies only serialized fields and leaves the rest at their defaults.
            go.components = components.Select(c => { var copy = (Component)c.Clone(); copies[c] = copy; return copy; }).ToList();
            go.transform.children = transform.children.Select(t => t.gameObject.Copy(copies).transform).ToList();
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }
}
