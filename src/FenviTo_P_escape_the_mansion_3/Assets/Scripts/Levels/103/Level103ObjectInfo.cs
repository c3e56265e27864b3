/*
 * Each falling object picks a weighted random entry from l_objectInfo on enable and takes its
 * type, tap count and drawn sprite. It registers itself in the level controller's list. Landing on
 * the Floor trigger freezes its Y position and slides it along local X. Taps count toward breaking
 * it apart. An unbroken object that reaches Finish is reported once to the controller, then
 * removed.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class Level103ObjectInfo : MonoBehaviour
    {
        [System.Serializable]
        public struct ObjectInfo
        {
            public int tapCountToDestroy;
            public ObjectType m_objType;
            public Sprite m_sprite;
            public bool b_isDestroyed;

        }
        public enum ObjectType
        {
            Triangle,
            Rectangle,
            Circle,
            Other

        };
        public ObjectInfo m_currentObjectInfo;

        [SerializeField]
        private int tapCountBeforeDestroy;

        [SerializeField]
        private SpriteRenderer m_ownSprRend;

        [SerializeField]
        private Rigidbody2D m_ownRigidBody;

        [SerializeField]
        private SpriteRenderer m_drawSprite;

        [SerializeField]
        private LevelController103 m_levelController;

        private int tapedCount = 0;
        private Collider2D[] m_ownCollider;

        [SerializeField]
        private List<Rigidbody2D> l_partsOfBoxRB = new List<Rigidbody2D>();

        private bool b_oneTime = true;
        [SerializeField]
        private List<ObjectInfo> l_objectInfo = new List<ObjectInfo>();

        private void OnEnable()
        {
            // Only BoxCollider2D components are collected, so the collider loops below touch no
            // other collider types.
            m_ownCollider = GetComponents<BoxCollider2D>();
            m_levelController = FindObjectOfType<LevelController103>();
            if (m_levelController != null)
            {
                m_levelController.l_allObjects.Add(this);
            }

            // Indices 0, 1 and 2 appear eight times each and 3 to 8 three times each, 42 slots in
            // all. So each of the first three has an 8/42 chance and each other entry 3/42.
            // l_objectInfo needs at least nine entries.
            int[] weightedIndices = new int[]{
                0,0,0,0,0,0,0,0,
                3,3,3,
                4,4,4,
                1,1,1,1,1,1,1,1,
                5,5,5,
                6,6,6,
                2,2,2,2,2,2,2,2,
                7,7,7,
                8,8,8
            };

            int ind = Random.Range(0, weightedIndices.Length);

            int infoIndex = weightedIndices[ind];

            m_currentObjectInfo.m_objType = l_objectInfo[infoIndex].m_objType;
            m_currentObjectInfo.tapCountToDestroy = l_objectInfo[infoIndex].tapCountToDestroy;
            m_drawSprite.sprite = l_objectInfo[infoIndex].m_sprite;
        }

        private void OnDestroy()
        {
            m_levelController.l_allObjects.Remove(this);
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.CompareTag("Floor"))
            {

                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(26);
                }


                // Y is frozen so the object stays at floor height while the tween moves its local
                // X to 8.6 over 8 seconds at constant speed.
                m_ownRigidBody.constraints = RigidbodyConstraints2D.FreezePositionY;

                transform.DOLocalMoveX(8.6f, 8f).SetEase(Ease.Linear);
            }

            if (collision.CompareTag("Finish"))
            {
                // b_oneTime keeps repeated Finish overlaps from adding the same object twice.
                // Nothing is reported once it is broken or the level is already won.
                if (!m_currentObjectInfo.b_isDestroyed && b_oneTime && !m_levelController.b_isWin)
                {
                    b_oneTime = false;

                    m_levelController.l_tapedObjectTypes.Add(m_currentObjectInfo);

                    m_levelController.LevelConditionToFinish();
                }
                // Removal happens whether or not the object was reported.
                Destroy(gameObject, 0.3f);
            }
        }

        public void f_TapObject()
        {
            tapedCount++;
            // With tapCountToDestroy of 3, taps one and two only count up and the third breaks the
            // object.
            if (tapedCount >= m_currentObjectInfo.tapCountToDestroy)
            {

                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(27);
                }
                m_currentObjectInfo.b_isDestroyed = true;
                m_drawSprite.enabled = false;

                for (int i = 0; i < m_ownCollider.Length; i++)
                {
                    // Trigger colliders stay enabled so the Floor and Finish triggers still fire.
                    if (m_ownCollider[i].isTrigger) continue;

                    m_ownCollider[i].enabled = false;
                }

                for (int i = 0; i < l_partsOfBoxRB.Count; i++)
                {
                    l_partsOfBoxRB[i].simulated = true;
                    l_partsOfBoxRB[i].bodyType = RigidbodyType2D.Dynamic;
                    l_partsOfBoxRB[i].AddRelativeForce(transform.right * 1.5f, ForceMode2D.Impulse);
                }
            }

        }

        public void f_DisableColliders()
        {
            // Uses the colliders gathered in OnEnable, so this must run after the object has been
            // enabled.
            for( int i = 0; i < m_ownCollider.Length; i++)
            {
                if (m_ownCollider[i].isTrigger) continue;

                m_ownCollider[i].enabled = false;
            }
        }
    }
}
