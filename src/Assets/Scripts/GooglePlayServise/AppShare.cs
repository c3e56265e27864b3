using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Передает текст о игре в окно "поделиться" Android
	/// </summary>
	public class AppShare : MonoBehaviour
	{
		public string subject = "Escape room";
		public string shareText = "Can you escape all the rooms? http://play.google.com/store/apps/details?id=";

		public void OnAndroidTextSharingClick()
		{
			AndroidShare.ShareText(subject, shareText + Application.identifier);
		}
	}
}
