/*
 * Lets a UI element be dragged with the pointer. On press it records the target's local position
 * and the pointer position in the parent's local space, and brings the target to the front. Each
 * drag event then moves the target to the recorded position plus the pointer's offset since the
 * press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BasicScript.Component {
    public class DragObject : MonoBehaviour, IPointerDownHandler, IDragHandler {
        private Vector2 originalLocalPointerPosition;
        private Vector3 originalPanelLocalPosition;

        public RectTransform targetObject;
        private RectTransform parentRectTransform;
        private RectTransform targetRectTransform;
        private Vector2 localPointerPosition;
        private Vector3 offsetToOriginal;

        private void Awake() {
            if (targetObject == null) {
                // With no assigned target, the object drags itself, and the cast requires it to be
                // a UI element.
                targetObject = this.transform as RectTransform;
            }
            parentRectTransform = targetObject.parent as RectTransform;
            targetRectTransform = targetObject;
        }

        public void OnPointerDown(PointerEventData data) {
            originalPanelLocalPosition = targetRectTransform.localPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, data.pressEventCamera, out originalLocalPointerPosition);
            targetObject.gameObject.transform.SetAsLastSibling();
        }

        public void OnDrag(PointerEventData data) {
            // Drag events that can't be mapped onto the parent's plane are ignored, leaving the
            // last position.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, data.pressEventCamera, out localPointerPosition)) {
                offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                targetObject.localPosition = originalPanelLocalPosition + offsetToOriginal;
            }
        }
    }
}
