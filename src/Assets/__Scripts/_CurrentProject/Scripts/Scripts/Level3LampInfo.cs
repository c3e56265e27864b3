/*
 * Holds a lamp's public active flag and float time as plain component data, with no behaviour of
 * its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa {
    public class Level3LampInfo : MonoBehaviour {
        public bool isActive;
        public float timeForActive;
    }
}
