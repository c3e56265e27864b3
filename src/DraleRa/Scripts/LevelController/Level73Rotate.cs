/*
 * Lets the player twist a sign tagged Player by dragging the mouse around it, and lets it turn
 * only in the direction its Level73SignInfo permits. A press picks the sign and records the grab
 * offset. Each held frame turns the sign and compares the pointer angle with the previous frame to
 * find the turn direction. Too many frames pushed the wrong way play a sound, hand the sign back
 * to Level73SignInfo and drop the grab. On release the sign's angle goes to
 * LevelController73.f_EndTapObject.
 */
using UnityEngine;

namespace DraleRa
{
	public class Level73Rotate : MonoBehaviour
	{
		[SerializeField]
		private LevelController73 m_levelController;

		private bool _isRotating;

		/// <summary>
		/// Pointer angle minus the sign's facing angle at grab time, so the sign keeps its offset
		/// from the pointer instead of jumping to face it.
		/// </summary>
		private float baseAngle;

		/// <summary>
		/// Pointer angle of the previous held frame, compared with the current one to get the turn
		/// direction.
		/// </summary>
		private float startRot;

		[HideInInspector]
		public GameObject questItem;

		private float currentRot;

		/// <summary>
		/// isRight and isLeft keep the last nonzero turn direction; a frame with no movement leaves
		/// them unchanged.
		/// </summary>
		private bool isRight;

		private bool isLeft;

		private Level73SignInfo m_signInfo;

		/// <summary>
		/// Frames spent turning against the permitted direction; cleared on every release or
		/// give-up.
		/// </summary>
		private int counter;

		private float rotationZ;

		private Vector3 vectorZ;

		private void Update()
		{
			if (Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
				if (raycastHit2D && raycastHit2D.collider.CompareTag("Player"))
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(OtherSound.Swipe);
					}
					questItem = raycastHit2D.collider.gameObject;
					_isRotating = true;
					Vector3 position = Camera.main.WorldToScreenPoint(questItem.transform.position);
					position = Input.mousePosition - position;
					// Example: pointer at 90 degrees from the sign's screen centre with the sign
					// facing 30 degrees gives baseAngle 60; moving the pointer to 120 degrees
					// later yields angle 60, turning the sign by the same 30 degrees.
					baseAngle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg;
					baseAngle -= Mathf.Atan2(questItem.transform.right.y, questItem.transform.right.x) * Mathf.Rad2Deg;
					startRot = baseAngle;
					m_signInfo = questItem.GetComponent<Level73SignInfo>();
				}
			}
			if (Input.GetMouseButton(0) && questItem != null && _isRotating && m_signInfo != null)
			{
				currentRot = questItem.transform.localEulerAngles.z;
				Vector3 position = Camera.main.WorldToScreenPoint(questItem.transform.position);
				position = Input.mousePosition - position;
				float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg - baseAngle;
				// Sine of the change since the last frame: negative means a clockwise step,
				// positive counterclockwise, and it stays correct across the -180/180 wrap of
				// Atan2.
				float turnSine = Mathf.Sin((angle - startRot) * Mathf.Deg2Rad);
				questItem.transform.localRotation.ToAngleAxis(out rotationZ, out vectorZ);
				if (turnSine < 0f)
				{
					isRight = true;
					isLeft = false;
				}
				else if (turnSine > 0f)
				{
					isRight = false;
					isLeft = true;
				}
				// The sign follows the pointer only while the drag matches its permitted
				// direction; otherwise it holds still.
				if (isRight && m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Right)
				{
					questItem.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
					questItem.transform.localRotation.ToAngleAxis(out rotationZ, out vectorZ);
				}
				if (isLeft && m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Left)
				{
					questItem.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
					questItem.transform.localRotation.ToAngleAxis(out rotationZ, out vectorZ);
				}
				// A Left sign gives up after 9 clockwise frames and returns at once, so the check
				// below never fires for it.
				if (m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Left)
				{
					if (turnSine < 0f)
					{
						counter++;
					}
					if (counter > 8)
					{
						if (SoundController.Instance != null)
						{
							SoundController.Instance.PlayMainSound(25);
						}
						// A currentCount of 1 or more sends the sign back; 0 stops it instead.
						if (m_signInfo.currentCount >= 1)
						{
							m_signInfo.f_GoToBackRotateObj();
						}
						else if (m_signInfo.currentCount == 0)
						{
							m_signInfo.f_StopRotateObj();
						}
						rotationZ = 0f;
						vectorZ = Vector3.zero;
						isLeft = false;
						isRight = false;
						m_signInfo = null;
						questItem = null;
						_isRotating = false;
						counter = 0;
						return;
					}
				}
				// A Right sign counts counterclockwise frames and gives up after 13.
				if (m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Right && turnSine > 0f)
				{
					counter++;
				}
				if (counter > 12)
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayMainSound(25);
					}
					if (m_signInfo.currentCount >= 1)
					{
						m_signInfo.f_GoToBackRotateObj();
					}
					else if (m_signInfo.currentCount == 0)
					{
						m_signInfo.f_StopRotateObj();
					}
					rotationZ = 0f;
					vectorZ = Vector3.zero;
					isLeft = false;
					isRight = false;
					m_signInfo = null;
					questItem = null;
					_isRotating = false;
					counter = 0;
				}
				else
				{
					// This frame's angle becomes the reference for the next only when no give-up
					// happened.
					startRot = angle;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (questItem != null && m_signInfo != null)
				{
					questItem.transform.localRotation.ToAngleAxis(out rotationZ, out vectorZ);
					// The controller snaps the sign home only when this angle is under 4.
					m_levelController.f_EndTapObject(questItem, m_signInfo, rotationZ);
				}
				// State is cleared on every release, even when nothing was grabbed.
				counter = 0;
				rotationZ = 0f;
				vectorZ = Vector3.zero;
				isLeft = false;
				isRight = false;
				m_signInfo = null;
				questItem = null;
				_isRotating = false;
			}
		}
	}
}
