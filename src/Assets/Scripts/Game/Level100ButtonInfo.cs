/*
 * Lets a button board the boat when tapped. It joins only if it stands on the boat's current
 * shore, and the boat holds either one passenger or two small ones. On boarding it takes a free
 * boat slot and flags the boat as loaded so Level100BoatInfo.f_MoveBoat can run. It also gives up
 * its shore slot; the boat places it on the far shore after the trip.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class Level100ButtonInfo : MonoBehaviour
    {
        public Level100PositonsInfo.SizeInfo m_sizeInfo;

        [SerializeField]
        private Transform m_boatParent;

        public Collider2D m_ownCollider;

        [SerializeField]
        private Level100BoatInfo m_level100BoatInfo;

        public Level100PositonsInfo m_posInfo;

        public Level100BoatInfo.CurrentBoatPos m_currentSide;

        public void f_MoveBtnToBoat()
        {
            // An empty boat accepts either size. A second passenger is accepted only when both it
            // and the one aboard are Small, so a Big button always travels alone.
            if (m_level100BoatInfo.l_tapedButtons.Count == 0)
            {
                if (m_currentSide == m_level100BoatInfo.m_currentBoatPos)
                {
                    f_SetPositionInBoat();
                    m_level100BoatInfo.l_tapedButtons.Add(this);
                    m_level100BoatInfo.b_isLoaded = true;
                    // Turning its own collider off keeps the same button from being added twice,
                    // and f_FindPositions turns it back on at the far shore. The shore slot is
                    // freed and the reference dropped because the button no longer occupies it.
                    m_ownCollider.enabled = false;
                    m_posInfo.b_isActive = false;
                    m_posInfo = null;
                }
            }
            else if (m_level100BoatInfo.l_tapedButtons.Count == 1 && m_level100BoatInfo.l_tapedButtons[0].m_sizeInfo == Level100PositonsInfo.SizeInfo.Small && m_sizeInfo == Level100PositonsInfo.SizeInfo.Small)
            {
                if (m_currentSide == m_level100BoatInfo.m_currentBoatPos)
                {
                    f_SetPositionInBoat();
                    m_level100BoatInfo.l_tapedButtons.Add(this);
                    m_level100BoatInfo.b_isLoaded = true;
                    m_ownCollider.enabled = false;
                    m_posInfo.b_isActive = false;
                    m_posInfo = null;
                }
            }
        }

        /// <summary>
        /// Big takes the first Big slot in the boat, and Small takes the first inactive Small slot.
        /// If no slot matches, the button stays where it is, yet the caller still adds it to the
        /// passenger list.
        /// </summary>
        private void f_SetPositionInBoat()
        {
            switch (m_sizeInfo)
            {
                case Level100PositonsInfo.SizeInfo.Big:
                    {
                        Level100PositonsInfo place = m_level100BoatInfo.l_boatPositions.Find((Level100PositonsInfo p) => p.m_posSizeInfo == Level100PositonsInfo.SizeInfo.Big);
                        if (place != null)
                        {
                            base.transform.SetParent(m_boatParent);
                            base.transform.localPosition = place.m_position.localPosition;
                            place.b_isActive = true;
                        }
                        break;
                    }
                case Level100PositonsInfo.SizeInfo.Small:
                    {
                        Level100PositonsInfo place = m_level100BoatInfo.l_boatPositions.Find((Level100PositonsInfo p) => p.m_posSizeInfo == Level100PositonsInfo.SizeInfo.Small && !p.b_isActive);
                        if (place != null)
                        {
                            base.transform.SetParent(m_boatParent);
                            base.transform.localPosition = place.m_position.localPosition;
                            place.b_isActive = true;
                        }
                        break;
                    }
            }
        }
    }
}
