/*
 * Asset holding an ordered sprite list that other components index into.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BasicScript.Component {
    public class AtlasData : ScriptableObject {
        public List<Sprite> sprites = new List<Sprite>();
    }
}
