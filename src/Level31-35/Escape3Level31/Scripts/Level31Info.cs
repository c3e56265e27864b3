/*
 * Serializable holder for one button direction that Unity can store and show in the Inspector.
 */
using UnityEngine;

namespace DraleRa
{
    [System.Serializable]
    public class Level31Info
    {
        public enum Buttons { left, up, right }
        public Buttons buttons;

    }
}
