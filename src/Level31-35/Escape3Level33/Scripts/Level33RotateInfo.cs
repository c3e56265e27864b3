/*
 * Stores one float, currentRotation, on a GameObject for other components to read or write.
 */
using UnityEngine;

public class Level33RotateInfo : MonoBehaviour
{
    public float currentRotation;
}
