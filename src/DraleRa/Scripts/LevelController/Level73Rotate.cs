using UnityEngine;

namespace DraleRa
{
	public class Level73Rotate : MonoBehaviour
	{
		[SerializeField]
		private LevelController73 m_levelController;

		private bool _isRotating;

		private float baseAngle;

		private float startRot;

		[HideInInspector]
		public GameObject questItem;

		private float currentRot;

		private bool isRight;

		private bool isLeft;

		private Level73SignInfo m_signInfo;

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
						SoundController.Instance.PlayOtherSound(8);
					}
					questItem = raycastHit2D.collider.gameObject;
					_isRotating = true;
					Vector3 position = Camera.main.WorldToScreenPoint(questItem.transform.position);
					position = Input.mousePosition - position;
					baseAngle = Mathf.Atan2(position.y, position.x) * 57.29578f;
					baseAngle -= Mathf.Atan2(questItem.transform.right.y, questItem.transform.right.x) * 57.29578f;
					startRot = baseAngle;
					m_signInfo = questItem.GetComponent<Level73SignInfo>();
				}
			}
			if (Input.GetMouseButton(0) && questItem != null && _isRotating && m_signInfo != null)
			{
				currentRot = questItem.transform.localEulerAngles.z;
				Vector3 position2 = Camera.main.WorldToScreenPoint(questItem.transform.position);
				position2 = Input.mousePosition - position2;
				float num = Mathf.Atan2(position2.y, position2.x) * 57.29578f - baseAngle;
				float num2 = Mathf.Sin((num - startRot) * Mathf.Deg2Rad);
				Quaternion localRotation = questItem.transform.localRotation;
				localRotation.ToAngleAxis(out rotationZ, out vectorZ);
				if (num2 < 0f)
				{
					isRight = true;
					isLeft = false;
				}
				else if (num2 > 0f)
				{
					isRight = false;
					isLeft = true;
				}
				if (isRight && m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Right)
				{
					questItem.transform.rotation = Quaternion.AngleAxis(num, Vector3.forward);
					Quaternion localRotation2 = questItem.transform.localRotation;
					localRotation2.ToAngleAxis(out rotationZ, out vectorZ);
				}
				if (isLeft && m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Left)
				{
					questItem.transform.rotation = Quaternion.AngleAxis(num, Vector3.forward);
					Quaternion localRotation3 = questItem.transform.localRotation;
					localRotation3.ToAngleAxis(out rotationZ, out vectorZ);
				}
				if (m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Left)
				{
					if (num2 < 0f)
					{
						counter++;
					}
					if (counter > 8)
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
						return;
					}
				}
				if (m_signInfo.m_rotateInfo == Level73SignInfo.RotateInfo.Right && num2 > 0f)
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
					startRot = num;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (questItem != null && m_signInfo != null)
				{
					questItem.transform.localRotation.ToAngleAxis(out rotationZ, out vectorZ);
					m_levelController.f_EndTapObject(questItem, m_signInfo, rotationZ);
				}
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
