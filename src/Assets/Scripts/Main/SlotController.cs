using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Класс для проверки активности слотов и столкновение объекта в инвентаре с объектом уровня
	/// </summary>
	public class SlotController : MonoBehaviour
	{
		public SlotInfo slotInfo;       // Класс для взаимодейтсвия объекта инвентаря с объектом уровня

		private void OnTriggerEnter2D(Collider2D collision)     // Проверка столкновения предмета в инвентаре с объектом уровня
		{
			// Only a target with the tag stored for this item counts. Empty means the slot has no
			// target.
			if (slotInfo.objToCollideWithString != string.Empty && collision.transform.CompareTag(slotInfo.objToCollideWithString))
			{
				slotInfo.questCollide = true;
			}
		}

		private void OnTriggerExit2D(Collider2D collision)     // Проверка столкновения предмета в инвентаре с объектом уровня
		{
			// Leaving the target clears the flag, so a release elsewhere sends the item back.
			if (slotInfo.objToCollideWithString != string.Empty && collision.transform.CompareTag(slotInfo.objToCollideWithString))
			{
				slotInfo.questCollide = false;
			}
		}
	}

	/// <summary>
	/// This is serializable so it appears inside SlotController in the inspector.
	/// InventoryController fills and clears it at runtime.
	/// </summary>
	[System.Serializable]
	public class SlotInfo
	{
		[Header("Устанавливается автоматически")]
		[TooltipAttribute("Коллайдер объкта инвентаря")]
		public BoxCollider2D collider;			// Коллайдер объкта инвентаря
		[TooltipAttribute("Занята ли ячейка инвентаря")]
		public bool isActive;					// Свободность места для хранения объектов в инвентаре
		[TooltipAttribute("Активный спрайт инвентаря")]
		public Sprite activeSprite;				// Активный спрайт(если объект взаимодействует с инвентарем)
		[TooltipAttribute("Находится ли инвентарный объет при drag над нужным объэктом")]
		public bool questCollide;				// Проверка если объект в инвентаре с которым будет взаимодействовать есть над нужным объектом
		[TooltipAttribute("Тэг объэкта с которым нужно будет взаимодействовать")]
		public string objToCollideWithString;   // Тэг объекта с которым будет взаимодействовать (В случае если положили над нужным объектом)
		[TooltipAttribute("Коллайдер объекта с которым будем взаимойдествовать")]
		public Collider2D questObjectCollider;  // Коллайдер объкта с которым будет взаимойдействовать после того как кинут объекта инвентаря,обычно устанавливается или выключается
		[TooltipAttribute("Коллайдер который будет включаться после использования объекта с инвентаря")]
		public Collider2D colliderOn;		// Код включения коллайдера на объекта с которым мы взаимодействовали
		[TooltipAttribute("Объект который будет включаться после использования объекта с инвентаря(можно не устанавливать)")]
		public GameObject objectOn;         // Объект который включется после использования объекта с инвентаря
		[TooltipAttribute("Коллайдер который будет выключаться после использования объекта с инвентаря")]
		public Collider2D colliderOff;			// Код выключения коллайдера на объекта с которым мы будем взаимодействовать
		/// <summary>
		/// When true, questObjectCollider is disabled after use. It is reset to true after every
		/// use.
		/// </summary>
		[TooltipAttribute("Нужно ли выключать предыдущий коллайдер")]
		public bool colliderOffBool;			// Проверка если всё равно его надо выключать
		[TooltipAttribute("Объект, которому отправляется метод при использовании объекта с инвентаря")]
		public GameObject objSend;				// Для вызова метода при взаимодействии объекта этой ячейки
		public string methodName;				// Метод
	}
}
