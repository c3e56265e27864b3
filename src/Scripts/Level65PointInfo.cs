/*
 * Data for one drop point: the rock kind it expects, rocks placed on it, and its win flag.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level65PointInfo : MonoBehaviour
    {
        public bool b_isWin;
        public Level65ButtonInfo.RockInfo m_rockInfo;
        public List<Level65ButtonInfo> l_level65ButtonInfo = new List<Level65ButtonInfo>();
    } 
}
