/*
 * Pulses an object's X and Y scale up from its starting scale and back again as a linear triangle
 * wave, at speed cycles per second.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class ZoomInOutObject : MonoBehaviour {
        private float timer;
        private float cycleTime;
        private float percent;
        public float range;
        public Vector3 originalScale;
        public float speed = 1f;

        private void Start() {
            originalScale = transform.localScale;
        }

        private void LateUpdate() {
            timer += Time.deltaTime * speed;
            cycleTime = timer % 1f;
            if (cycleTime <= 0.5f) {
                percent = cycleTime / 0.5f;
            } else if (cycleTime <= 1f) {
                percent = (1f - cycleTime) / 0.5f;
            }
            // With a range of 0.2, a percent of 1 at mid-cycle scales X and Y to 1.2 times the
            // original; Z is unchanged.
            transform.localScale = new Vector3(originalScale.x * (1f + range * percent), originalScale.y * (1f + range * percent), originalScale.z);
        }
    }
}
