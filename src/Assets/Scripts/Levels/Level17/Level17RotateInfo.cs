/*
 * Holds a float degreesRotate and an isActive flag; no logic.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level17RotateInfo : MonoBehaviour
    {
        public float degreesRotate;

        public bool isActive;
    }
}
