using UnityEngine;
using DG.Tweening;

/// <summary>
/// Класс уровня.
/// </summary>
namespace DraleRa 
{
    public class TourchCollide : MonoBehaviour
    {
        /// <summary>
        /// Переменная доступа к классу LevelController8.
        /// </summary>
        public LevelController8 levelController;

        /// <summary>
        /// Начальная позиция фонарика.
        /// </summary>
        public Transform tourchTransform;

        /// <summary>
        /// Горизонтальное положение фонарика.
        /// </summary>
        public Transform horizontalTouchPosition;

        /// <summary>
        /// Метод, срабатывающий при столкновении с нужным объектом. 
        /// В качестве объекта, выступает пол в комнате.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Floor") && !levelController.touchIsActive)
            {
                gameObject.transform.DOLocalMove(new Vector3(horizontalTouchPosition.localPosition.x,
                    horizontalTouchPosition.localPosition.y, horizontalTouchPosition.localPosition.z), 0.4f);
                gameObject.transform.DOLocalRotate(new Vector3(horizontalTouchPosition.localEulerAngles.x,
                    horizontalTouchPosition.localEulerAngles.y, horizontalTouchPosition.localEulerAngles.z), 0.4f);
            }
        }
    }
}
