/*
 * Slides a rock left or right on a swipe and, in step with it, moves a button under the rock and a
 * secret door with DOTween, playing sounds along the way. f_MoveRock restarts the sequence
 * coroutine, whose waits make the button move after the rock has started. The b_openKey flag, set
 * by ActivateOpenKey, decides what each swipe does to the extra item, the little rock and the door
 * collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level63BigRock : MonoBehaviour
    {
        [SerializeField] private Transform m_buttonUnderRock;
        [SerializeField] private Transform m_secretDoor;
        [SerializeField] private Collider2D m_secretDoorCollider;
        [SerializeField] private GameObject m_littleRockBehindSecretDoor;
        [SerializeField] private GameObject m_ItemToOpenDoor;

        /// <summary>
        /// Set only by ActivateOpenKey and never cleared here, so once true every later swipe takes
        /// the key branch.
        /// </summary>
        private bool b_openKey;
	    public void f_MoveRock(SwipeDirection direction)
	    {
		    // Stops an unfinished sequence so its pending waits don't fire after the new one;
		    // tweens it already started are not coroutines and keep running.
		    StopAllCoroutines ();
		    StartCoroutine (EnumMoveRock (direction));
	    }

	    private IEnumerator EnumMoveRock(SwipeDirection direction)
	    {
		    if (direction == SwipeDirection.Left) 
		    {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(16);
                }
                transform.DOLocalMoveX(-2.28f, 1f);
			    yield return new WaitForSeconds (0.2f);

			    m_buttonUnderRock.DOLocalMoveY(-1.75f,0.3f);
                yield return new WaitForSeconds(0.1f);
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(11);
                }
                // With the key, a left swipe hides the item and the little rock; without it, only
                // the door collider is turned off.
                if (b_openKey)
                {
                    if (m_ItemToOpenDoor != null)
                    {
                        m_ItemToOpenDoor.SetActive(false);
                    }
                    m_littleRockBehindSecretDoor.SetActive(false);
                    m_secretDoorCollider.enabled = false;
                }
                else
                {
                    m_secretDoorCollider.enabled = false;
                }
				    m_secretDoor.DOLocalMoveY (3.3f, 0.5f);
		    }
		    else if (direction == SwipeDirection.Right)
		    {
			    if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(16);
                }
                transform.DOLocalMoveX(-0.35f, 1f);
			    yield return new WaitForSeconds (0.4f);
			    m_buttonUnderRock.DOLocalMoveY(-1.55f,0.3f);
                yield return new WaitForSeconds(0.15f);
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(11);
                }
                if (b_openKey)
                {
                    if (m_ItemToOpenDoor != null)
                    {
                        m_ItemToOpenDoor.SetActive(true);
                    }
                    m_littleRockBehindSecretDoor.SetActive(false);
                    m_secretDoorCollider.enabled = false;
                }
                else
                {
                    // Only a keyless right swipe turns the door collider back on; with the key the
                    // little rock stays hidden and the collider stays off.
                    m_secretDoorCollider.enabled = true;
                }
                m_secretDoor.DOLocalMoveY (1.75f, 0.5f);
		    }
	    }

        public void ActivateOpenKey()
        {
            b_openKey = true;
        }
    }
}
