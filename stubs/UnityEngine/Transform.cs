// Stand-in for the Unity engine: transforms in a hierarchy, written from the callers in src/.
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;

        /// <summary>
        /// Setting it appends this transform to the new parent's children.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// World position: the local positions summed up the parents; the parents' rotation and
        /// scale are left out.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        public void SetAsLastSibling() {
            if (parent != null) {
                parent.children.Remove(this);
                parent.children.Add(this);
            }
        }

        public int GetSiblingIndex() {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
    }

    public static class RectTransformUtility {
        /// <summary>
        /// As on an overlay canvas: the camera is not used, and the local point is the screen
        /// point less the rect's world position.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) {
            localPoint = screenPoint - rect.position;
            return true;
        }
    }
}
