/*
 * Scrolls an object horizontally in local space at speed units per second, wrapping from one X
 * bound to the other. Each wrap picks a new Y between minY and maxY and, when randomSpeed is on, a
 * new speed between minSpeed and maxSpeed.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class HorizontalMoveObject : MonoBehaviour {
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
            // The compound assignment advances curX before SetX stores and wraps it.
            SetX(curX += speed * Time.deltaTime);
        }

        private void RandomSpeed() {
            if (randomSpeed) {
                speed = Random.Range(minSpeed, maxSpeed);
            }
        }

        private void SetX(float val) {
            curX = val;
            // Passing maxX jumps to minX and passing minX jumps to maxX, so negative speeds wrap
            // the other way.
            if (curX > maxX) {
                curX = minX;
                curY = Random.Range(minY, maxY);
                RandomSpeed();
            } else if(curX < minX) {
                curX = maxX;
                curY = Random.Range(minY, maxY);
                RandomSpeed();
            }
            transform.localPosition = new Vector3(curX, curY, transform.localPosition.z);
        }
    }
}
