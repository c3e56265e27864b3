using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace DraleRa
{
    public class Level37ButtonInfo : MonoBehaviour
    {
        public bool isActive;
    }
}
