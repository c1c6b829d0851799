using UnityEngine;

namespace BasicScript.Component {
    public class ZoomInOutObject : MonoBehaviour {
        private float timer1;
        private float timer2;
        private float percent;
        public float range;
        public Vector3 originalScale;
        public float speed = 1f;

        private void Start() {
            // Overwrites any inspector value with the current scale.
            originalScale = transform.localScale;
        }

        private void LateUpdate() {
            // Scale rises to (1 + range) times the start and back each 1/speed seconds; range 0.1
            // peaks at 110%.
            timer1 += Time.deltaTime * speed;
            timer2 = timer1 % 1f;
            if (timer2 <= 0.5f) {
                percent = timer2 / 0.5f;
            } else if (timer2 <= 1f) {
                percent = (1f - timer2) / 0.5f;
            }
            transform.localScale = new Vector3(originalScale.x * (1f + range * percent), originalScale.y * (1f + range * percent), originalScale.z);
        }
    }
}
