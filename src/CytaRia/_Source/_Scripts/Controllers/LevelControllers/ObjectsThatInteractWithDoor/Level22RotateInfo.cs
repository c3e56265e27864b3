/*
 * Plain inspector fields holding rotation settings and state, with no behaviour.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level22RotateInfo : MonoBehaviour
    {
        public float degreesRotate;
        public bool isActive;
        public float currentRotationZ;
    }
}
