/*
 * Lands a falling picture on the floor: when it touches a Floor-tagged collider it plays a sound
 * and goes inactive, and 0.7 seconds later it freezes in place.
 */
namespace DraleRa
{
	using System.Collections;
	using UnityEngine;

	public class Level11PictureCollide : MonoBehaviour
	{

		/// <summary>
		/// Cleared on landing, and LevelController11 only launches pictures whose flag is still
		/// set.
		/// </summary>
		public bool isActive = true;

		private void OnTriggerEnter2D(Collider2D collision)
		{
			if(collision.transform.CompareTag("Floor"))
			{
				StartCoroutine("EnumCollision");
			}
		}

		private IEnumerator EnumCollision()
		{
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayOtherSound(9);
			}
			isActive = false;
			gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
			yield return new WaitForSeconds(0.7f);
			gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
			gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
			gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}
}
