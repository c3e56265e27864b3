/*
 * Locks a level-18 object in place when it enters a trigger tagged Button. Its body turns static,
 * its box collider becomes a trigger, its rotation resets to upright, and all position and
 * rotation axes are frozen.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level18ObjectCollide : MonoBehaviour
    {
        public Rigidbody2D rb;
        public bool collideHoleBool;
        public bool isActive;

        private void OnCollisionEnter2D(Collision2D collision)
        {
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Button"))
            {
                rb.bodyType = RigidbodyType2D.Static;
                // As a trigger, the collider stops blocking other bodies but still reports
                // overlaps.
                this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                this.gameObject.transform.localRotation = Quaternion.identity;
                rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            }
        }
    }
}
