/*
 * Moves a door through damage images as hits arrive: each f_BrokeDoor call bumps a counter, and
 * matching thresholds either point the image loader at a text asset from the list and reload it,
 * or tell the level controller the level is finished.
 */
using Assets._Scripts.All;
using System.Collections.Generic;
using UnityEngine;

///<summary>
//Script for changing image when tancing with door.
/// </summary> 

namespace DraleRa
{
    public class Level90DoorInfo : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer m_door;

        [SerializeField]
        private ImageLoader m_doorImageLoader;

        [SerializeField]
        private LevelController90 m_levelController;

        [SerializeField]
        private int m_countBeforeFirstChange = 2;

        [SerializeField]
        private int m_countBeforeSecondChange = 3;

        [SerializeField]
        private int m_countBeforeThirdChange = 4;

        [SerializeField]
        private int m_countBeforeFourthChange = 2;

        /// <summary>
        /// Never reset and only ever incremented, so each threshold can match at most once.
        /// </summary>
        private int counter;

        /// <summary>
        /// Needs at least three entries, read at indices 0 to 2.
        /// </summary>
        [SerializeField]
        private List<TextAsset> l_doorTextAssets = new List<TextAsset>();

        public void f_BrokeDoor()
        {
            ++counter;
            // Checks run in order and return on a match, so with the defaults the second call
            // loads asset 0, the third asset 1 and the fourth asset 2.
            if (counter == m_countBeforeFirstChange)
            {
                m_doorImageLoader.Asset = l_doorTextAssets[0];
                m_doorImageLoader.TryToLoadAsset();
                return;
            }
            if (counter == m_countBeforeSecondChange)
            {
                m_doorImageLoader.Asset = l_doorTextAssets[1];
                m_doorImageLoader.TryToLoadAsset();
                return;
            }
            if (counter == m_countBeforeThirdChange)
            {
                m_doorImageLoader.Asset = l_doorTextAssets[2];
                m_doorImageLoader.TryToLoadAsset();
                return;
            }
            if (counter == m_countBeforeFourthChange)
            {
                m_levelController.LevelFinish();
            }
        }
    }
}
