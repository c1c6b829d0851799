/*
 * Wobbles an object about Z in a repeating cycle. time runs from 0 to 1.6 at speed per second, the
 * angle follows a zigzag of straight segments, and then it snaps back to 0 and restarts.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class ShakeObject : MonoBehaviour {
        private float time;
        public float speed = 1f;
        public float angle = 30f;

        private void LateUpdate() {
            time += Time.deltaTime * speed;
            if (time < 0.2f) {
                // With an angle of 30, the peaks are 6 degrees at times 0.2 and 1.0, and -6
                // degrees at 0.6 and 1.4.
                this.transform.rotation = Quaternion.Euler(0, 0, time * angle);
            } else if (time < 0.6) {
                this.transform.rotation = Quaternion.Euler(0, 0, (0.4f - time) * angle);
            } else if (time < 1f) {
                this.transform.rotation = Quaternion.Euler(0, 0, (-0.8f + time) * angle);
            } else if (time < 1.4) {
                this.transform.rotation = Quaternion.Euler(0, 0, (1.2f - time) * angle);
            } else if (time < 1.6) {
                this.transform.rotation = Quaternion.Euler(0, 0, (-1.6f + time) * angle);
            } else {
                this.transform.rotation = Quaternion.Euler(0, 0, 0);
                time = 0;
            }
        }
    }
}
