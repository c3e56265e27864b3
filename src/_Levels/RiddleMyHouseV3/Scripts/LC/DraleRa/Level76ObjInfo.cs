/*
 * Pairs a level object with a swipe direction and offers one public call that switches off the
 * object's serialized 2D collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace DraleRa
{
    public class Level76ObjInfo : MonoBehaviour
    {
        public SwipeDirection m_swipeDirection;
        [SerializeField]
        private Collider2D m_colliderOwn;

        public void f_SetColliderOff()
        {
            m_colliderOwn.enabled = false;
        }
    }
}
