/*
 * Plays the sprites of an AtlasData asset on a SpriteRenderer, advancing one frame every interval
 * seconds, forward or in reverse, once or looped. Play restarts forward at frame 0 without drawing
 * it, so the first step draws frame 1. PlayReversed runs backward from the current frame. Continue
 * and Stop toggle playback without moving the frame.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class FrameAnimation : MonoBehaviour {
        private SpriteRenderer sprite;

        public int curFrame;
        private int maxFrame;
        private bool isReversed;
        private float timer;
        public AtlasData assets;
        public float interval = 0.2f;
        public bool isLoop;
        public bool isPlaying;

        private void Awake() {
            sprite = transform.GetComponent<SpriteRenderer>();
            maxFrame = assets.sprites.Count - 1;
        }

        private void Update() {
            if (isPlaying) {
                timer += Time.deltaTime;

                // Any time past interval is dropped when timer resets to 0.
                if (timer >= interval) {
                    timer = 0;
                    
                    if (isReversed) {
                        curFrame--;

                        if (isLoop) {
                            if (curFrame < 0) {
                                curFrame = maxFrame;
                            }
                        } else if (curFrame <= 0) {
                            curFrame = 0;
                            isPlaying = false;
                        }
                    } else {
                        curFrame++;

                        if (isLoop) {
                            if (curFrame > maxFrame) {
                                curFrame = 0;
                            }
                        } else if (curFrame >= maxFrame) {
                            curFrame = maxFrame;
                            isPlaying = false;
                        }
                    }

                    UpdateFrame();
                }
            }
        }

        public void Continue() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }

        /// <summary>
        /// Clamps val into 0..maxFrame and draws immediately; for example, 10 with five sprites
        /// shows frame 4.
        /// </summary>
        public void JumpToFrame(int val) {
            if (val < 0) {
                curFrame = 0;
            } else if (val > maxFrame) {
                curFrame = maxFrame;
            } else {
                curFrame = val;
            }
            this.UpdateFrame();
        }

        public void Play(bool isLoop = false) {
            this.isPlaying = true;
            this.curFrame = 0;
            this.isLoop = isLoop;
            this.isReversed = false;
        }

        public void IsLoop(bool val) {
            isLoop = val;
        }

        public void PlayReversed() {
            isPlaying = true;
            isReversed = true;
        }

        private void UpdateFrame() {
            sprite.sprite = assets.sprites[curFrame];
        }

        public void GotoFirstFrame() {
            curFrame = 0;
            UpdateFrame();
        }

        public void GotoLastFrame() {
            curFrame = maxFrame;
            UpdateFrame();
        }
    }
}
