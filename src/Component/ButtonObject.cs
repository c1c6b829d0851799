/*
 * Animates a press-style scale between a zoom-out size and a zoom-in size. ZoomIn and ZoomOut only
 * set a direction. LateUpdate then moves timer at six units per second, about a sixth of a second
 * end to end, and lerps both axes until the target is reached. timer persists between calls, so
 * reversing mid-animation continues from the current size.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class ButtonObject : MonoBehaviour {
        private Anim anim;

        public float zoomInScaleX;
        public float zoomInScaleY;
        public float zoomOutScaleX;
        public float zoomOutScaleY;

        private float curScaleX;
        private float curScaleY;
        private float timer;

        /// <summary>
        /// Sets only the targets; the current scale and timer are left as they are.
        /// </summary>
        public void InitParams(float zoomInScaleX, float zoomInScaleY, float zoomOutScaleX, float zoomOutScaleY) {
            this.zoomInScaleX = zoomInScaleX;
            this.zoomInScaleY = zoomInScaleY;
            this.zoomOutScaleX = zoomOutScaleX;
            this.zoomOutScaleY = zoomOutScaleY;
        }

        public void LateUpdate() {
            if (anim == Anim.Static) {
                return;
            }

            if (anim == Anim.ZoomIn) {
                timer += Time.deltaTime * 6f;
                curScaleX = Mathf.Lerp(zoomOutScaleX, zoomInScaleX, timer);
                curScaleY = Mathf.Lerp(zoomOutScaleY, zoomInScaleY, timer);
                // When zoom-in values exceed zoom-out ones, this holds once timer reaches 1,
                // because Lerp clamps its factor.
                if (curScaleX >= zoomInScaleX && curScaleY >= zoomInScaleY) {
                    SetScale(zoomInScaleX, zoomInScaleY);
                    anim = Anim.Static;
                    return;
                }
                SetScale(curScaleX, curScaleY);
            } else if (anim == Anim.ZoomOut) {
                timer -= Time.deltaTime * 6f;
                curScaleX = Mathf.Lerp(zoomOutScaleX, zoomInScaleX, timer);
                curScaleY = Mathf.Lerp(zoomOutScaleY, zoomInScaleY, timer);
                if (curScaleX <= zoomOutScaleX && curScaleY <= zoomOutScaleY) {
                    SetScale(zoomOutScaleX, zoomOutScaleY);
                    anim = Anim.Static;
                    return;
                }
                SetScale(curScaleX, curScaleY);
            }
        }

        public void ZoomIn() {
            // A timer at or above 1 means the object is already fully zoomed in, so no animation
            // starts.
            if (timer >= 1f) {
                return;
            }
            anim = Anim.ZoomIn;
        }

        public void ZoomOut() {
            if (timer <= 0f) {
                return;
            }
            anim = Anim.ZoomOut;
        }

        private void SetScale(float x, float y) {
            transform.localScale = new Vector3(x, y, 1f);
        }

        private enum Anim {
            Static,
            ZoomIn,
            ZoomOut
        }
    }
}
