/*
 * Holds a text value and a sprite renderer for a button object.
 */
using UnityEngine;

namespace DraleRa {
public class Level6ButtonInfo : MonoBehaviour {
public string num;
public SpriteRenderer m_spriteRend;
}
}
