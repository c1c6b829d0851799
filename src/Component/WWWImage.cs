/*
 * Downloads an image into a UI Image. Init stores the URL, target and callback, and Load starts a
 * coroutine that waits for the request. On success it builds a sprite from the texture and resizes
 * the Image to it. The callback runs whether or not the download succeeded.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BasicScript.Component {
    public class WWWImage : MonoBehaviour {
        private string url;
        private Image img;
        private Action<WWWImage> action;

        public void Init(string url, Image img, Action<WWWImage> action) {
            this.url = url;
            this.img = img;
            this.action = action;
        }

        public void Load() {
            // With no URL nothing loads, and the callback is never invoked.
            if (string.IsNullOrEmpty(url)) {
                return;
            }
            StartCoroutine(StartLoad());
        }

        private IEnumerator StartLoad() {
            WWW www = new WWW(url);
            yield return www;
            if (www.isDone && www.error == null && img != null) {
                Texture2D tex = www.texture;
                img.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), Vector2.zero);
                img.SetNativeSize();
            }
            www.Dispose();
            action(this);
        }
    }
}
