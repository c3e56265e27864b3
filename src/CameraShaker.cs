using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    /// <summary>On the camera: shakes it once each time b_shouldShake is set.</summary>
    public class CameraShaker : MonoBehaviour
    {
        public bool b_shouldShake;

        private Vector3 m_startPosition;

        private void Start()
        {
            m_startPosition = transform.localPosition;
        }

        private void Update()
        {
            if (b_shouldShake)
            {
                b_shouldShake = false;
                DOTween.Kill(transform);
                transform.localPosition = m_startPosition;
                transform.DOShakePosition(0.3f, 0.1f, 10, 90f);
            }
        }
    }
}
