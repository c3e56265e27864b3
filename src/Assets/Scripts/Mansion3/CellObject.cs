/*
 * Attaches a serializable info record to a scene object, holding finish, active and occupancy
 * flags and a transform.
 */
using UnityEngine;

namespace DraleRa
{
    public class CellObject : MonoBehaviour
    {
        public CellObjectInfo info;
    }

    [System.Serializable] public class CellObjectInfo
    {
        public bool isFinish;
        public bool isActive;
        public bool isHaveObjectOnCell;
        public Transform pos;
    }
}
