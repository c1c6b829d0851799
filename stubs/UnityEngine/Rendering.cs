// Stand-in for the Unity engine: renderers, sprites and textures hold what they are given and
// draw nothing.
using System;

namespace UnityEngine {
    public class Renderer : Component {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class LineRenderer : Renderer {
        private Vector3[] positions = new Vector3[0];

        public float startWidth;
        public float endWidth;

        public int positionCount {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) {
            // An index at or past positionCount throws IndexOutOfRangeException here, where
            // Unity's LineRenderer reports an error instead.
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) {
            return positions[index];
        }
    }

    public class Sprite : Object {
        public Rect rect { get; private set; }

        /// <summary>
        /// Keeps only the rect, whose size Image.SetNativeSize takes.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
            return new Sprite { rect = rect };
        }
    }

    public class Texture2D : Object {
        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }

        public int width { get; }

        public int height { get; }
    }

    public class Camera : Component {
    }
}
