/*
 * Looks up sprites in an assigned AtlasData by name or by index. It returns null when the asset or
 * list is missing or when no match exists.
 */
using UnityEngine;

namespace BasicScript.Component {
    public class SpriteAssets : MonoBehaviour {
        public AtlasData data;

        public Sprite GetSprite(string name) {
            if (data == null || data.sprites == null) {
                return null;
            }
            for (int i = 0; i < data.sprites.Count; i++) {
                // Returns the first sprite whose name matches exactly and skips null entries.
                if (data.sprites[i] != null && data.sprites[i].name.Equals(name)) {
                    return data.sprites[i];
                }
            }
            return null;
        }

        public Sprite GetSprite(int index) {
            // Any index at or past Count returns null.
            if (data == null || data.sprites == null || data.sprites.Count <= index) {
                return null;
            }
            return data.sprites[index];
        }

        public int GetSpriteCount() {
            if (data == null || data.sprites == null) {
                return 0;
            }
            return data.sprites.Count;
        }
    }
}
