// Stand-in for the Unity engine's UI and event system, written from the callers in src/.
namespace UnityEngine.UI {
    public class Image : Component {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);

        /// <summary>
        /// Sizes the RectTransform to the sprite's size in pixels.
        /// </summary>
        public void SetNativeSize() {
            if (sprite != null && transform is RectTransform rect) {
                rect.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }
}

namespace UnityEngine.EventSystems {
    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData {
        public Vector2 position;
        public Camera pressEventCamera;
    }
}
