/*
 * While b_isMoving is set, each frame starts a short DOTween rotation of m_angle degrees about z
 * over m_speed seconds, so the object keeps turning. Touching an object tagged "MoveSwipedObject"
 * asks LevelController98 to stop it.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level98RotateInfo : MonoBehaviour
    {
        [HideInInspector]
        public bool b_isMoving;

        [SerializeField]
        private LevelController98 m_levelController;
        [SerializeField]
        private float m_speed = 0.05f;
        [SerializeField]
        private float m_angle = 1f;

        private void Update()
        {
            if(b_isMoving)
            {
                // The target is built from the current localEulerAngles, so each frame's step
                // continues from wherever the previous one reached.
                transform.DORotate(new Vector3(0, 0, transform.localEulerAngles.z + m_angle), m_speed,
                    RotateMode.Fast);
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("MoveSwipedObject"))
            {
                m_levelController.f_StopMovingObj();
            }
        }
    }
}
