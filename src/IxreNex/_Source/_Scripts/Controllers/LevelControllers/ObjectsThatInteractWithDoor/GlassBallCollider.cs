/*
 * Breaks a glass ball on a Floor hit, but only while firstCollide is true; Start clears that flag,
 * and LevelController2 arms and disarms it. On the break the ball plays a sound, is drawn upright
 * with the broken sprite at sorting order 5, and is frozen by disabling its collider and making
 * its body static.
 */
using UnityEngine;

namespace DraleRa
{
    public class GlassBallCollider : MonoBehaviour
    {
        public bool firstCollide;
        public SpriteRenderer spriteRenderer;
        public Collider2D colliderBall;
        public Rigidbody2D rb;
        public Sprite brokeSprite;

        private void Start()
        {
            firstCollide = false;
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (firstCollide == true)
            {
                if (collision.transform.CompareTag("Floor"))
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(10);
                    }
                    gameObject.transform.localRotation = Quaternion.identity;
                    spriteRenderer.sprite = brokeSprite;
                    spriteRenderer.sortingOrder = 5;
                    colliderBall.enabled = false;
                    rb.bodyType = RigidbodyType2D.Static;
                }
            }
        }
    }
}
