// Stand-in for the Unity engine: its object model, written from the callers in src/.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once rather than at the end of the frame; a GameObject takes its components
        /// and children with it.
        /// </summary>
        public static void Destroy(Object obj) {
            // No OnDisable or OnDestroy message is sent to anything destroyed here, whereas Unity
            // sends OnDestroy to a destroyed component.
            if (obj is GameObject gameObject) {
                gameObject.DestroyTree();
            } else if (obj is Component component) {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's components and those of all its descendants, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) {
            List<T> found = new List<T>();
            gameObject.CollectComponents(found, includeInactive);
            return found.ToArray();
        }
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class ScriptableObject : Object {
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject") {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.gameObjects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Awake runs at once on an active object, else when it is activated. A RectTransform takes
        /// the place of the Transform, as in the engine.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            if (component is Transform replacement) {
                replacement.parent = transform.parent;
                transform.parent = null;
                transform = replacement;
                return component;
            }
            components.Add(component);
            if (activeInHierarchy) {
                Engine.Awake(component);
            }
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only Awake is sent, and only to components not yet awoken; Unity also sends OnEnable on
        /// activation and OnDisable on deactivation, which are never sent here.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
            if (value) {
                Wake();
            }
        }

        private void Wake() {
            if (!activeInHierarchy) {
                return;
            }
            foreach (Component component in components.ToArray()) {
                Engine.Awake(component);
            }
            foreach (Transform child in transform.children.ToArray()) {
                child.gameObject.Wake();
            }
        }

        internal void CollectComponents<T>(List<T> found, bool includeInactive) {
            if (!includeInactive && !activeInHierarchy) {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) {
                child.gameObject.CollectComponents(found, includeInactive);
            }
        }

        internal void DestroyTree() {
            foreach (Transform child in transform.children.ToArray()) {
                Destroy(child.gameObject);
            }
            foreach (Component component in components) {
                component.destroyed = true;
            }
            transform.destroyed = true;
            transform.parent = null;
            Engine.gameObjects.Remove(this);
        }
    }
}
