// Stand-in for the Unity engine: objects, components, transforms and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Clones the object with its children and components; references inside the clone's
        /// own hierarchy point into the clone, others stay.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var clone = original.Clone(null, map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(all))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var inner)) f.SetValue(c, inner);
            return clone;
        }

        /// <summary>The object and its children leave the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        internal bool destroyed;
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>Host side: a new object is in the scene unless it is a prefab or a prefab's child.</summary>
        public GameObject(string name, GameObject parent = null, bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (parent != null) { transform.parent = parent.transform; parent.transform.children.Add(transform); }
            if (parent == null ? !prefab : Scene.objects.Contains(parent)) Scene.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool gone => destroyed || (transform.parent != null && transform.parent.gameObject.gone);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();
        public void SetActive(bool value) => activeSelf = value;

        internal GameObject Clone(GameObject parent, Dictionary<object, object> map)
        {
            var clone = new GameObject(name, parent) { tag = tag, activeSelf = activeSelf };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var copy = c.Copy();
                copy.gameObject = clone;
                if (copy is MonoBehaviour m) m.started = false;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in transform.children) child.gameObject.Clone(clone, map);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now; the scene resumes it once its
        /// WaitForSeconds has run out in scaled time.</summary>
        public void StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
