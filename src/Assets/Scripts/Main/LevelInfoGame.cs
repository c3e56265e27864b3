using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Класс записывает текущий номер сцены,для сохранение информации в DataController.cs
	/// </summary>
	public class LevelInfoGame : MonoBehaviour
	{
		/// <summary>
	 	/// Текущй номер сцены
	 	/// </summary>
		public int currentNameScene;
	}
}
