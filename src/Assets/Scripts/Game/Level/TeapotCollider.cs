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
                firstCollide = false;
                if (collision.transform.CompareTag("Floor"))
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(13);
                    }
                    rb.bodyType = RigidbodyType2D.Static;
                    gameObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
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
