/*
 * Turns a falling glass ball into a broken one when it strikes an object tagged Floor, and shows
 * the key it held.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level10GlassBallCollider : MonoBehaviour
    {
        public GameObject keyObj;
        public SpriteRenderer spriteRenderer;
        public Collider2D colliderBall;
        public Rigidbody2D rb;
        public Sprite brokeSprite;
        public SpriteRenderer redBackSprite;
        public SpriteRenderer keySprite;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.transform.CompareTag("Floor"))
            {
                redBackSprite.enabled = false;
                keySprite.enabled = false;
                // Rotation goes back to identity so the broken sprite is drawn unrotated.
                gameObject.transform.localRotation = Quaternion.identity;
                // Each sound plays only if a SoundController instance exists.
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(9);
                }
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(10);
                }
                spriteRenderer.sprite = brokeSprite;
                spriteRenderer.sortingOrder = 5;
                colliderBall.enabled = false;
                // With the collider off and the body static, the shards stay put and no later
                // collision repeats this block.
                rb.bodyType = RigidbodyType2D.Static;
                // The key gets the ball's world position as its local position before it is shown.
                keyObj.transform.localPosition = gameObject.transform.position;
                keyObj.SetActive(true);
            }
        }
    }
}
