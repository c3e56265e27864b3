/*
 * Toggles the level 101 book. Opening shows the book, turns off the button and magic orb
 * colliders, and resets every sign through the controller. Closing hides the book and turns those
 * colliders back on.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level101OpenCloseBook : MonoBehaviour
    {
        [SerializeField]
        private LevelController101 m_levelController;
        [SerializeField]
        private GameObject m_book;

        [SerializeField]
        private Collider2D m_colliderButton;
        [SerializeField]
        private Collider2D m_colliderMagicOrb;

        public void f_OpenCloseBook()
        {
            if (m_levelController.b_bookOpened)
            {
                m_colliderMagicOrb.enabled = true;
                m_colliderButton.enabled = true;
                m_levelController.b_bookOpened = false;
                m_book.SetActive(false);
            }
            else if (!m_levelController.b_bookOpened)
            {
                m_colliderMagicOrb.enabled = false;
                m_levelController.b_bookOpened = true;
                m_book.SetActive(true);
                m_colliderButton.enabled = false;
                // Because the signs are reset on each opening, any partly entered order is
                // discarded whenever the book is opened.
                m_levelController.f_SetDefaultSigns();
            }
        }
    }
}
