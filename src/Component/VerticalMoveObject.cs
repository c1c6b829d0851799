/*
 * Scrolls an object vertically in local space at speed units per second, wrapping from one Y bound
 * to the other. Each wrap picks a new X between minX and maxX and, when randomSpeed is on, a new
 * speed between minSpeed and maxSpeed.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class VerticalMoveObject : MonoBehaviour {
        public float speed;
        public bool randomSpeed;
        public float minSpeed;
        public float maxSpeed;
        public float minX;
        public float maxX;
        public float minY;
        public float maxY;

        private float curX;
        private float curY;

        private void Start() {
            curX = transform.localPosition.x;
            curY = transform.localPosition.y;
            RandomSpeed();
        }

        private void LateUpdate() {
            // curY is advanced first, and then SetY stores and wraps it.
            SetY(curY += speed * Time.deltaTime);
        }

        private void RandomSpeed() {
            if (randomSpeed) {
                speed = Random.Range(minSpeed, maxSpeed);
            }
        }

        private void SetY(float val) {
            curY = val;
            // Rising past maxY restarts at minY and falling below minY restarts at maxY, so a
            // negative speed moves downward.
            if (curY > maxY) {
                curX = Random.Range(minX, maxX);
                curY = minY;
                RandomSpeed();
            } else if (curY < minY) {
                curX = Random.Range(minX, maxX);
                curY = maxY;
                RandomSpeed();
            }
            transform.localPosition = new Vector3(curX, curY, transform.localPosition.z);
        }
    }
}
