/*
 * Attaches a public Level31Info value to a GameObject, so it can be set in the Inspector.
 */
using UnityEngine;

namespace DraleRa {
    public class Level31ButtonInfo : MonoBehaviour {

        public Level31Info buttonInfo;        
    }
}
