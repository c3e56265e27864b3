/*
 * Deactivates its own game object as soon as Start runs, so the object begins hidden.
 */
using UnityEngine;

public class OffObjectOnStart : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
