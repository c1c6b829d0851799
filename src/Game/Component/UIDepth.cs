/*
 * Sets one sorting order on every renderer below this object, inactive ones included, and then
 * removes itself unless the platform is StandaloneWindows.
 */
using UnityEngine;

namespace Game.Component {
    public class UIDepth : MonoBehaviour {
        public int order;

        private void Start() {
            Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; i++) {
                renderers[i].sortingOrder = order;
            }
            if (BasicScript.ClientConfig.PLATFORM != PlatformType.StandaloneWindows) {
                Destroy(this);
            }
        }
    }
}
