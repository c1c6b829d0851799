/*
 * Makes an object blink by squashing its vertical scale to zero and back over 0.4 seconds, then
 * waiting a random number of seconds before the next blink.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class BlinkObject : MonoBehaviour {
        private float time;
        private bool isBlink;

        private void Start() {
            time = ResetTime();
        }

        private void FixedUpdate() {
            if (isBlink) {
                time += Time.fixedDeltaTime;
                if (time < 0.2f) {
                    // At time 0.1 this gives 0.5, and at 0.2 the scale reaches 0.
                    transform.localScale = new Vector3(1f, (0.2f - time) / 0.2f, 1f);
                } else if (time < 0.4f) {
                    // At time 0.3 this gives 0.5, and at 0.4 the scale is back to 1.
                    transform.localScale = new Vector3(1f, -(0.2f - time) / 0.2f, 1f);
                } else {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                    isBlink = false;
                    time = ResetTime();
                }
            } else {
                time -= Time.fixedDeltaTime;
                if (time <= 0) {
                    time = 0;
                    isBlink = true;
                }
            }
        }

        /// <summary>
        /// The integer overload of Random.Range returns 3 to 7 inclusive, never 8.
        /// </summary>
        private float ResetTime() {
            return Random.Range(3, 8);
        }
    }
}
