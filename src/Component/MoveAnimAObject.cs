/*
 * Plays a one-shot path animation on a sprite. It fades in over one second, moves through a list
 * of local points at one unit per second, fades out over one second, and then destroys its
 * GameObject. SetPoints must be called before PlayAnim, which places the object on the first point
 * and heads for the second.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BasicScript.Component {
    public class MoveAnimAObject : MonoBehaviour {
        private float speed = 1f;
        private float step;
        private bool isPlay;
        private List<Vector3> points = new List<Vector3>();
        private int stage;
        private int curPointIndex;
        private float curAlpha;
        private SpriteRenderer spriteRender;

        private void Awake() {
            spriteRender = this.transform.GetComponent<SpriteRenderer>();
        }

        private void LateUpdate() {
            if (!isPlay) {
                return;
            }

            if (stage == 0) {
                SetSpriteAlpha(curAlpha + Time.deltaTime);
                if (curAlpha >= 1f) {
                    stage = 1;
                }
            } else if (stage == 1) {
                step = speed * Time.deltaTime;
                transform.localPosition = Vector2.MoveTowards(transform.localPosition, points[curPointIndex], step);
                // MoveTowards returns the target itself once it is within one step, so exact
                // equality marks arrival. After the last point, the fade-out stage begins.
                if (transform.localPosition.Equals(points[curPointIndex])) {
                    if (curPointIndex >= points.Count - 1) {
                        stage = 2;
                    } else {
                        curPointIndex++;
                    }
                }
            } else {
                SetSpriteAlpha(curAlpha - Time.deltaTime);
                if (curAlpha <= 0) {
                    stage = 3;
                    isPlay = false;
                    DestroySelf();
                }
            }
        }

        public void SetPoints(List<Vector3> points) {
            // The list is stored by reference, so later changes to the caller's list change the
            // path.
            this.points = points;
        }

        public void PlayAnim() {
            // With fewer than two points or no SpriteRenderer, the animation stays idle.
            if (points.Count < 2 || spriteRender == null) {
                return;
            }
            isPlay = true;
            stage = 0;
            curPointIndex = 1;
            SetSpriteAlpha(0);
            transform.localPosition = points[0];
        }

        private void SetSpriteAlpha(float alpha) {
            curAlpha = alpha;
            if (spriteRender != null) {
                spriteRender.color = new Color(1, 1, 1, alpha);
            }
        }

        public void DestroySelf() {
            if (this.gameObject != null) {
                GameObject.Destroy(this.gameObject);
            }
        }
    }
}
