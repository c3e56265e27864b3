/*
 * Inspector-set data for one position: an active flag, a Big or Small size, and a transform.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level100PositonsInfo : MonoBehaviour
    {
        public enum SizeInfo
        {
            Big,
            Small
        }

        public bool b_isActive;
        public SizeInfo m_posSizeInfo;
        public Transform m_position;
    }
}
