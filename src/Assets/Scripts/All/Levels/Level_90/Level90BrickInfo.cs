/*
 * Counts hits on a brick and, once the count reaches the serialized threshold, flags it destroyed
 * and turns off its sprite and collider.
 */
using UnityEngine;

///<summary>
//Script for breaking brick by arrow.
/// </summary> 

namespace DraleRa
{
    public class Level90BrickInfo : MonoBehaviour
    {
        public bool b_isDestroyed;

        [SerializeField]
        private int m_countToDestroy;

        [SerializeField]
        private SpriteRenderer m_ownSprite;

        [SerializeField]
        private Collider2D m_ownCollider;

        private int counter;

        public void f_BreakBricks()
        {
            // After destruction further calls do nothing, so the counter stops growing; a
            // threshold of zero or one destroys the brick on the first call.
            if (!b_isDestroyed)
            {
                ++counter;
                if (counter >= m_countToDestroy)
                {
                    b_isDestroyed = true;
                    m_ownSprite.enabled = false;
                    m_ownCollider.enabled = false;
                }
            }
        }
    }
}
