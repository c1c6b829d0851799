using UnityEngine;

namespace BasicScript.Component {
    public class RotateObject : MonoBehaviour {
        private float curRoration;
        public bool isLeft;
        public float speed = 5f;

        /// <summary>
        /// speed is degrees per second; isLeft turns clockwise, and any other rotation is
        /// overwritten.
        /// </summary>
        private void LateUpdate() {
            if (isLeft) {
                curRoration -= Time.deltaTime * speed;
            } else {
                curRoration += Time.deltaTime * speed;
            }
            this.transform.rotation = Quaternion.Euler(0, 0, curRoration);
        }
    }
}
