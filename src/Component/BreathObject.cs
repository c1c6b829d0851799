/*
 * Pulses the alpha of either a UI Image or a SpriteRenderer. After a wait, alpha falls from
 * maxAlpha to minAlpha over one second, rises back over the next second, and then the wait starts
 * again. The wait is random between minResetTime and maxResetTime, or a fixed intervalTime after
 * an initial delayTime when isRandom is off. RGB is forced to white on every change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BasicScript.Component {
    public class BreathObject : MonoBehaviour {
        private SpriteRenderer sprite;
        private Image image;

        private float time;
        private bool isBreath;

        public Type type;
        public bool isRandom = true;

        public float delayTime;
        public float intervalTime;
        public float maxAlpha = 1f;
        public float minAlpha;
        public float minResetTime = 2f;
        public float maxResetTime = 5f;

        private void Start() {
            // Only the component matching type is fetched, so SetAlpha relies on type not changing
            // after Start.
            if (type == Type.UIImage) {
                image = transform.GetComponent<Image>();
            } else {
                sprite = transform.GetComponent<SpriteRenderer>();
            }
            
            if (isRandom) {
                time = ResetTime();
            } else {
                time = delayTime;
            }
        }

        private void LateUpdate() {
            if (isBreath) {
                time += Time.deltaTime;
                if (time < 1f) {
                    // At time 0.25 the lerp factor is 0.75, three quarters of the way from
                    // minAlpha to maxAlpha.
                    SetAlpha(Mathf.Lerp(minAlpha, maxAlpha, 1f - time));
                } else if (time < 2f) {
                    SetAlpha(Mathf.Lerp(minAlpha, maxAlpha, time - 1f));
                } else {
                    SetAlpha(maxAlpha);
                    isBreath = false;
                    time = ResetTime();
                }
            } else {
                time -= Time.deltaTime;
                if (time <= 0) {
                    time = 0;
                    isBreath = true;
                }
            }
        }

        private void SetAlpha(float val) {
            if (type == Type.UIImage) {
                image.color = new Color(1f, 1f, 1f, val);
            } else {
                sprite.color = new Color(1f, 1f, 1f, val);
            }
        }

        private float ResetTime() {
            if (isRandom) {
                return Random.Range(minResetTime, maxResetTime);
            } else {
                return intervalTime;
            }
        }

        public enum Type {
            Sprite,
            UIImage
        }
    }
}
