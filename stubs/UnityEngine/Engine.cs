// Stand-in for the Unity engine's player loop, which has no counterpart in the engine's scripting
// API: a caller drives it one frame at a time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        private static float fixedTimeLeft;

        /// <summary>
        /// Advances one frame: Start where it has not run, FixedUpdate once for each whole
        /// fixedDeltaTime that has passed, Update, coroutines, then LateUpdate.
        /// </summary>
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            ForEachLive(component => {
                if (!component.started) {
                    component.started = true;
                    Call(component, "Start");
                }
            });
            for (fixedTimeLeft += deltaTime; fixedTimeLeft >= Time.fixedDeltaTime; fixedTimeLeft -= Time.fixedDeltaTime) {
                Run("FixedUpdate");
            }
            Run("Update");
            foreach ((MonoBehaviour owner, IEnumerator routine) coroutine in coroutines.ToArray()) {
                if (coroutine.owner == null) {
                    coroutines.Remove(coroutine);
                } else if (!(coroutine.routine.Current is WWW www && !www.isDone) && !coroutine.routine.MoveNext()) {
                    coroutines.Remove(coroutine);
                }
            }
            Run("LateUpdate");
        }

        internal static void Awake(Component component) {
            if (!component.awoken) {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        /// <summary>
        /// Runs to the first yield at once; the rest resumes once a frame, and a yielded WWW holds
        /// it until the WWW is done.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext()) {
                coroutines.Add((owner, routine));
            }
        }

        private static void Run(string method) {
            ForEachLive(component => {
                if (component.started) {
                    Call(component, method);
                }
            });
        }

        private static void ForEachLive(System.Action<Component> action) {
            foreach (GameObject gameObject in gameObjects.ToArray()) {
                foreach (Component component in gameObject.components.ToArray()) {
                    if (component != null && gameObject.activeInHierarchy) {
                        action(component);
                    }
                }
            }
        }

        private static void Call(Component component, string method) {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            component.GetType().GetMethod(method, flags, System.Type.EmptyTypes)?.Invoke(component, null);
        }
    }
}
