/*
 * Turns a falling teapot into a broken one on its first contact with a collider tagged Floor. It
 * plays a sound, makes the body static, resets the rotation, swaps in the broken sprite and sets
 * moveDevice on the level controller. If the key may appear, it moves the key to the teapot and
 * checks the finish condition.
 */
using UnityEngine;

namespace DraleRa
{
    public class TeapotCollider : MonoBehaviour
    {
        public SpriteRenderer spriteRenderer;
        public Rigidbody2D rb;
        public Sprite brokeSprite;
        public LevelController5 levelController;
        public bool firstCollide = true;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (firstCollide)
            {
                if (collision.transform.CompareTag("Floor"))
                {
                    // The flag is cleared first, and the box collider is disabled below, so later
                    // contacts do nothing; contacts with anything other than the floor leave it
                    // set.
                    firstCollide = false;
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(13);
                    }
                    rb.bodyType = RigidbodyType2D.Static;
                    gameObject.transform.localRotation = Quaternion.identity;
                    spriteRenderer.sprite = brokeSprite;
                    levelController.moveDevice = true;
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    if (levelController.keyCanBeActive)
                    {
                        levelController.key.transform.position = gameObject.transform.position;
                        levelController.LevelConditionToFinish();
                    }
                }
            }           
        }
    }
}
