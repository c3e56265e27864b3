using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Проверка наличия интернета
	/// </summary>
	public static class NetChecker
	{
		public static bool NetCheck
		{
			get { return Application.internetReachability != NetworkReachability.NotReachable; }
		}
	}
}
