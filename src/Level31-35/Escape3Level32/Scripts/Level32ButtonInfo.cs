/*
 * Component that keeps per-button state in public fields, which Unity serializes and shows
 * separately for each object carrying it.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level32ButtonInfo : MonoBehaviour
    {
        [Tooltip("Активный ли в данный момент прожектор")]
        public bool isActive = false;
        [Tooltip("Число которое будет статично  при перемешивании")]
        public int numStatic;
    }
}
