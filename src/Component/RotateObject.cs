/*
 * Spins an object about Z at speed degrees per second, with a decreasing angle when isLeft is set,
 * and overwrites its world rotation every frame.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class RotateObject : MonoBehaviour {
        private float curRotation;
        public bool isLeft;
        public float speed = 5f;

        private void LateUpdate() {
            if (isLeft) {
                curRotation -= Time.deltaTime * speed;
            } else {
                curRotation += Time.deltaTime * speed;
            }
            this.transform.rotation = Quaternion.Euler(0, 0, curRotation);
        }
    }
}
