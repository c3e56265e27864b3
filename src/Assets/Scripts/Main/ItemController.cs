using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Класс для drag'n'drop в уровне 2 и взаимодействия с ячейками инвентаря
	/// </summary>
	public class ItemController : MonoBehaviour
	{
		public void MoveItem()  // Вызов в методе EventTrigger
		{
		
		}
	}
}
