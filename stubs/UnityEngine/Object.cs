// Stand-in for the Unity engine: objects, components, transforms and the frame loop that calls
// the scripts' messages. A plain host that computes from what it is given, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        internal virtual bool isDestroyed => destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.isDestroyed, bNull = b is null || b.isDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) { if (!(obj is null)) Engine.pendingDestroys.Add(obj); }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.ActiveObjects().SelectMany(go => go.components).OfType<T>().FirstOrDefault();

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = go.CopyTree(null, map);
            foreach (var component in map.Values.OfType<Component>()) component.Remap(map);
            Engine.AddToScene(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }

        /// <summary>
        /// Unity's parameterless constructor names the object "New Game Object", not "GameObject".
        /// </summary>
        public GameObject(string name = "GameObject") : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.AddToScene(this);
        }

        /// <summary>Host side: an object outside the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                (t.localPosition, t.parentTransform, t.children) = (transform.localPosition, transform.parentTransform, transform.children);
                var siblings = t.parentTransform?.children;
                if (siblings != null) siblings[siblings.IndexOf(transform)] = t;
                foreach (var child in t.children) child.parentTransform = t;
                components.Remove(transform);
                transform = t;
            }
            c.FillSerializedDefaults();
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active == value) return;
            var before = Descendants().Where(g => g.activeInHierarchy).ToList();
            active = value;
            var changed = value ? Descendants().Where(g => g.activeInHierarchy).ToList() : before;
            foreach (var g in changed)
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken && b.enabled) Engine.Send(b, value ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// An undefined tag gives null or an empty array here, while Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();

        internal IEnumerable<GameObject> Descendants() =>
            new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Descendants()));

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original name, while Unity's Instantiate adds "(Clone)" to it.
            var copy = new GameObject(name, false) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            copy.components.Clear();
            foreach (var c in components)
            {
                var cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
                if (c == transform) copy.transform = (Transform)cc;
            }
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            foreach (var child in transform.children) child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool isDestroyed => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null && type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // As Unity's serializer does: empty events, lists and arrays in public or [SerializeField] fields.
        internal void FillSerializedDefaults()
        {
            foreach (var f in Fields(GetType()))
            {
                // Null string fields and fields of serializable classes stay null here, while
                // Unity's serializer gives them an empty string or a new instance.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(this) != null) continue;
                var t = f.FieldType;
                if (t.IsArray) f.SetValue(this, Array.CreateInstance(t.GetElementType(), 0));
                else if (typeof(Events.UnityEventBase).IsAssignableFrom(t) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(this, Activator.CreateInstance(t));
            }
        }

        /// <summary>
        /// Copies every field and shares lists and arrays with the original, while Unity's
        /// Instantiate copies only serialized fields and gives each clone its own lists and arrays.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();

        internal void Remap(Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(GetType()))
                if (f.GetValue(this) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Children do not inherit this rotation, unlike Unity, where a child's world rotation
        /// includes its parent's.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            // Adds localPosition to the parent's position and ignores the parent's rotation and
            // scale, which Unity applies.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void SetParent(Transform newParent)
        {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
            bool inScene = newParent == null ? gameObject.inScene : newParent.gameObject.inScene;
            foreach (var g in gameObject.Descendants()) g.inScene = inScene;
        }

        internal override Component Clone()
        {
            var t = (Transform)base.Clone();
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Not tied to position here, while in Unity setting it moves the object.
        /// </summary>
        public Vector2 anchoredPosition;
    }
}
