/*
 * Snaps a rock to the nearest point chosen by LevelController65 and records on that point whether
 * a rock of its expected kind sits there. Each rock adds itself to the point's list, and the
 * point's b_isWin is recomputed from that list when the rock lands and again whenever
 * CheckPosition is called.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level65ButtonInfo : MonoBehaviour
    {
        public LevelController65 m_levelController65;
        public enum RockInfo
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
        }
        public RockInfo m_rockInfo;
        public SpriteRenderer m_stoneTopSpriteRend;
        public SpriteRenderer m_rockSpriteRend;
        [HideInInspector]
        public int m_layerOrderRock;
        [HideInInspector]
        public int m_layerOrderTopStone;
        [HideInInspector]
        public Level65PointInfo m_level65PointInfo;

        private GameObject m_nearest;

        private void Awake()
        {
            // Keeps the sorting orders the renderers start with in the hidden fields.
            m_layerOrderRock = m_rockSpriteRend.sortingOrder;
            m_layerOrderTopStone = m_stoneTopSpriteRend.sortingOrder;
        }
        public void f_MoveObjectToNearest()
        {
            m_nearest = m_levelController65.GetNearestGameObject(gameObject, m_levelController65.l_points);
            m_level65PointInfo = m_nearest.GetComponent<Level65PointInfo>();
            if (m_level65PointInfo != null)
            {
                // Nothing here checks for an entry already present, so repeated calls can add this
                // rock more than once.
                m_level65PointInfo.l_level65ButtonInfo.Add(this);

                // b_isWin becomes true at the first listed rock matching the point's kind; e.g. a
                // point expecting Third with [First, Third] gets false at index 0, then true at
                // index 1 and the loop stops.
                for (int i = 0; i < m_level65PointInfo.l_level65ButtonInfo.Count; i++)
                {
                    if (m_level65PointInfo.l_level65ButtonInfo[i].m_rockInfo == m_level65PointInfo.m_rockInfo)
                    {
                        m_level65PointInfo.b_isWin = true;
                        break;
                    }
                    else
                    {
                        m_level65PointInfo.b_isWin = false;
                    }
                }
            }
            // The move runs even when the nearest object has no Level65PointInfo.
            gameObject.transform.DOLocalMove(m_nearest.transform.localPosition, 0.5f);
        }

        public void CheckPosition()
        {
            if (m_level65PointInfo != null)
            {
                // With an empty list the loop body never runs and b_isWin keeps its previous
                // value.
                for (int i = 0; i < m_level65PointInfo.l_level65ButtonInfo.Count; i++)
                {
                    if (m_level65PointInfo.l_level65ButtonInfo[i].m_rockInfo == m_level65PointInfo.m_rockInfo)
                    {
                        m_level65PointInfo.b_isWin = true;
                        break;
                    }
                    else
                    {
                        m_level65PointInfo.b_isWin = false;
                    }
                }
            }
        }
    } 
}
