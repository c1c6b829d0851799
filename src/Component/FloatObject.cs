/*
 * Bobs an object up and down from its starting local position. It either follows a sine wave
 * between -height and +height, or a linear triangle wave between 0 and height.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class FloatObject : MonoBehaviour {
        private Vector3 originalPoint;
        private float timer;
        private float cycleTime;
        private float percent;
        public FloatType floatType;
        public float delay;
        public Vector3 originalScale;
        public float height = 1f;
        public float speed = 5f;

        public enum FloatType {
            Normal,
            Sine,
        }

        private void Awake() {
            originalPoint = transform.localPosition;
        }

        private void LateUpdate() {
            if (floatType == FloatType.Sine) {
                timer += Time.deltaTime * speed;
                transform.localPosition = originalPoint + new Vector3(0, height * Mathf.Sin(timer), 0);
            } else {
                timer += Time.deltaTime * speed;
                // Here each whole unit of timer is one up-and-down cycle. For example, a cycleTime
                // of 0.75 gives a percent of 0.5, halfway down.
                cycleTime = timer % 1f;
                if (cycleTime <= 0.5f) {
                    percent = cycleTime / 0.5f;
                } else if (cycleTime <= 1f) {
                    percent = (1f - cycleTime) / 0.5f;
                }
                transform.localPosition = originalPoint + new Vector3(0, height * percent, 0);
            }
        }
    }
}
