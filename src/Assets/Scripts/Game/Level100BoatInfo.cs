/*
 * Carries tapped buttons between a top and a bottom shore. Level100ButtonInfo adds a passenger to
 * l_tapedButtons and sets b_isLoaded, then f_MoveBoat runs a one-trip coroutine. That coroutine
 * tweens the boat across, places each passenger on a free slot of the arrival shore and frees the
 * boat's slots. It then empties the passenger list and asks the level controller whether the level
 * is finished. b_isMoving and the disabled collider keep a second trip from starting during the
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class Level100BoatInfo : MonoBehaviour
    {
        /// <summary>
        /// Marks which shore the boat is at; Level100ButtonInfo stores the same values in
        /// m_currentSide to say which shore a button stands on.
        /// </summary>
        public enum CurrentBoatPos
        {
            Top,
            Bottom
        }

        /// <summary>
        /// Set by a boarding button; f_MoveBoat does nothing until it is true, and every finished
        /// trip sets it back to false.
        /// </summary>
        public bool b_isLoaded;
        public List<Level100ButtonInfo> l_tapedButtons = new List<Level100ButtonInfo>();

        /// <summary>
        /// Slots inside the boat: boarding buttons mark them active, and the end of each trip
        /// clears all of them.
        /// </summary>
        public List<Level100PositonsInfo> l_boatPositions = new List<Level100PositonsInfo>();

        [SerializeField]
        private List<Level100PositonsInfo> l_topPositionsCubes = new List<Level100PositonsInfo>();

        [SerializeField]
        private List<Level100PositonsInfo> l_bottomPositionsCubes = new List<Level100PositonsInfo>();

        public CurrentBoatPos m_currentBoatPos;

        [SerializeField]
        private Vector3 m_topBoatPos;

        [SerializeField]
        private Vector3 m_bottomBoatPos;

        [SerializeField]
        private Transform m_buttonsParent;

        [SerializeField]
        private Collider2D m_ownCollider;

        [SerializeField]
        private LevelController100 m_levelcontroller;

        private bool b_isMoving;

        public void f_MoveBoat()
        {
            if (b_isLoaded && !b_isMoving)
            {
                b_isMoving = true;
                // Stopping by name before starting leaves at most one trip coroutine running, on
                // top of the b_isMoving guard.
                StopCoroutine("EnumMoveBoat");
                StartCoroutine("EnumMoveBoat");
            }
        }

        private IEnumerator EnumMoveBoat()
        {
            // The boat ignores taps for the whole trip until its collider is turned back on at the
            // end.
            m_ownCollider.enabled = false;
            // The side flips at once, before the tween finishes, so from here m_currentBoatPos
            // names the destination shore that f_SetButtonsToNewPositions unloads onto.
            if (m_currentBoatPos == CurrentBoatPos.Bottom)
            {
                transform.DOLocalMove(m_topBoatPos, 1f);
                m_currentBoatPos = CurrentBoatPos.Top;
            }
            else if (m_currentBoatPos == CurrentBoatPos.Top)
            {
                transform.DOLocalMove(m_bottomBoatPos, 1f);
                m_currentBoatPos = CurrentBoatPos.Bottom;
            }
            // Waits out the one-second tween so passengers leave the boat only after it arrives.
            yield return new WaitForSeconds(1f);
            f_SetButtonsToNewPositions();
            yield return new WaitForSeconds(0.1f);
            l_boatPositions.ForEach(delegate (Level100PositonsInfo p)
            {
                p.b_isActive = false;
            });
            l_tapedButtons.Clear();
            m_ownCollider.enabled = true;
            m_levelcontroller.LevelConditionToFinish();
            b_isMoving = false;
            b_isLoaded = false;
        }

        private void f_SetButtonsToNewPositions()
        {
            if (m_currentBoatPos == CurrentBoatPos.Bottom)
            {
                foreach (Level100ButtonInfo tapedButton in l_tapedButtons)
                {
                    tapedButton.m_currentSide = CurrentBoatPos.Bottom;
                    f_FindPositions(l_bottomPositionsCubes, tapedButton);
                }
            }
            else if (m_currentBoatPos == CurrentBoatPos.Top)
            {
                foreach (Level100ButtonInfo tapedButton in l_tapedButtons)
                {
                    tapedButton.m_currentSide = CurrentBoatPos.Top;
                    f_FindPositions(l_topPositionsCubes, tapedButton);
                }
            }
        }

        /// <summary>
        /// A Big button takes the first Big slot in the list, and a Small one takes the first Small
        /// slot not yet active, so two small passengers land on different slots. The slot is then
        /// marked active and kept in m_posInfo, which boarding later uses to free it. The collider
        /// is turned back on so the button can be tapped again.
        /// </summary>
        private void f_FindPositions(List<Level100PositonsInfo> listPoses, Level100ButtonInfo btn)
        {
            if (btn.m_sizeInfo == Level100PositonsInfo.SizeInfo.Big)
            {
                Level100PositonsInfo place = listPoses.Find((Level100PositonsInfo p) => p.m_posSizeInfo == Level100PositonsInfo.SizeInfo.Big);
                btn.transform.SetParent(m_buttonsParent);
                btn.transform.localPosition = place.m_position.localPosition;
                btn.m_ownCollider.enabled = true;
                place.b_isActive = true;
                btn.m_posInfo = place;
            }
            else if (btn.m_sizeInfo == Level100PositonsInfo.SizeInfo.Small)
            {
                Level100PositonsInfo place = listPoses.Find((Level100PositonsInfo p) => p.m_posSizeInfo == Level100PositonsInfo.SizeInfo.Small && !p.b_isActive);
                btn.transform.SetParent(m_buttonsParent);
                btn.transform.localPosition = place.m_position.localPosition;
                btn.m_ownCollider.enabled = true;
                place.b_isActive = true;
                btn.m_posInfo = place;
            }
        }
    }
}
