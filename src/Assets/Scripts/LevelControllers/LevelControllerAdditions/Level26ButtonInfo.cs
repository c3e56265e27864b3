/*
 * Holds a label and two positions for a button.
 */
using UnityEngine;

public class Level26ButtonInfo : MonoBehaviour
{
    public string num;
    public Vector3 startPos;
    public Vector3 endPos;
}
