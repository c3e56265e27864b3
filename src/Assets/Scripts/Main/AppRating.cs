using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Открывает страницу игры в магазине для оценки
	/// </summary>
	public class AppRating : MonoBehaviour
	{
		private const string AndroidRatingURI = "http://play.google.com/store/apps/details?id={0}";

		public void OpenRating()
		{
			Application.OpenURL(AndroidRatingURI.Replace("{0}", Application.identifier));
		}
	}
}
