using UnityEngine;

namespace DraleRa 
{
    /// <summary>
    /// Класс уровня.
    /// </summary>
    public class FireTourchCollide : MonoBehaviour
    {
        /// <summary>
        /// Переменная доступа к классу LevelController8.
        /// </summary>
        public LevelController8 levelController;

        /// <summary>
        /// Горящий фонарик.
        /// </summary>
        public GameObject fireObjParticle;

        private bool oneTime = true;

        /// <summary>
        /// Метод, срабатывающий при движении фонаря,
        /// реагирует на нужный объект(занавеску или ткань)
        /// для запуска решения загадки.
        /// </summary>
        private void OnTriggerStay2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("CanOpenDoor"))
            {
                levelController.LevelImplementation();
            }
        }

        /// <summary>
        /// Метод, зажигающий фонарь при выходе из триггера игрока.
        /// </summary>
        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player"))
            {

                if(oneTime)
                {
                    oneTime = false;

                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(23);
                    }
                }
                fireObjParticle.SetActive(true);
                levelController.canFireObject = true;
            }
        }
    }
}
