using UnityEngine;

namespace DraleRa
{
    /// <summary>
    /// Окно "оцените нас" в уровне: показывается по вызову, оценка открывает страницу игры в магазине (AppRating)
    /// </summary>
    public class RateUs : MonoBehaviour
    {
        public GameObject rateUsWindow;
        public AppRating appRating;

        public void f_OpenRateUsWindow()
        {
            rateUsWindow.SetActive(true);
        }

        public void f_Rate()
        {
            appRating.OpenRating();
            rateUsWindow.SetActive(false);
        }

        public void f_Close()
        {
            rateUsWindow.SetActive(false);
        }
    }
}
