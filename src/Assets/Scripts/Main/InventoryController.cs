using UnityEngine;
using System.Collections.Generic;

namespace DraleRa
{
	public class InventoryController : MonoBehaviour
	{
		public ILevelController levelController;	// По каждой ячейки вызывает метод при использовании с обьекта
													// в зависимости от уровня какой именно метод
		public List<SlotController> slotsList = new List<SlotController>();


		[Header("Вызов метода при взаимодействии объекта с инвентаря")]
		public GameObject objSend;			// Не используется: метод при взаимодействии хранит ячейка (SlotInfo.objSend)
		public string methodName;			// Не используется: SlotInfo.methodName

		[Header("Вызов метода при взятии объекта в инвентарь")]
		public GameObject objSendTake;       // Для вызова метода при взятии объекта в инвентарь
		public string methodNameTake;

		public void MoveItem(GameObject item)
		{
			Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The item is placed 50 units along the touch ray, with z fixed at -8.
			item.transform.position = new Vector3(mouseRay.GetPoint(50).x, mouseRay.GetPoint(50).y, -8);
		}

		public void SetDefaultSlots()       // Установка в неактивное состояние ячеек,также меняет спрайт на 0(пустой спрайт)
		{
			// Null entries are skipped. The collider disabled here is slotInfo.collider, not the
			// one looked up with GetComponent in SetItemToInventory.
			for (int i = 0; i < slotsList.Count; i++)
			{
				if (slotsList[i] != null)
				{
					slotsList[i].GetComponent<SpriteRenderer>().sprite =  null;
					slotsList[i].slotInfo.collider.enabled = false;
					slotsList[i].slotInfo.isActive = false;
				}
			}
		}

		/// <summary>
		/// Метод для установки предмета в инвентарь
		/// </summary>
		/// <param name="sprite">спрайт объекта который будем добавлять в инвентарь</param>
		/// <param name="key">Класс в котором все иниормация (метод-условия для закрытия уровня или перехода на следующий)</param>
		public void SetItemToInventory(Sprite sprite, InventoryKeyCollide key)
		{
			// The item goes into the first free slot. If every slot is taken, nothing is stored
			// and no sound plays.
			for (int i = 0; i < slotsList.Count; i++)
			{
				if (slotsList[i].slotInfo.isActive == false)    // Если ячейка неактивна то добавляем 
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(7);		// Если взяли объект - true play b sound
					}
					// objSend and methodName are overwritten only when the key supplies them.
					// Otherwise the slot keeps what it held before.
					if (key.objSend != null)	// Если в префабе  объекта в инвентарь есть sendForSlot тогда устанавливается в ячейку и вызывается потом
					{
						slotsList[i].slotInfo.objSend = key.objSend;
					}
					if (string.IsNullOrEmpty(key.methodName) == false)
					{
						slotsList[i].slotInfo.methodName = key.methodName;
					}

					if (key.objSendTake != null)	// Для вызова объекта при его взятии в инвентарь(срабатывает сразу)
					{
						objSendTake = key.objSendTake;
					}
					if (string.IsNullOrEmpty(key.methodNameTake) == false)
					{
						methodNameTake = key.methodNameTake;
					}

					//Устанавливаем все нужные параметры

					slotsList[i].slotInfo.activeSprite = sprite;
					slotsList[i].GetComponent<SpriteRenderer>().sprite = sprite;
					slotsList[i].GetComponent<BoxCollider2D>().enabled = true;
					slotsList[i].slotInfo.isActive = true;
					slotsList[i].slotInfo.objToCollideWithString = key.itemWillCollideWith;
					slotsList[i].slotInfo.questObjectCollider = key.questObjectCollider;
					// The target collider is enabled so the slot's trigger can detect it while
					// dragging.
					if (slotsList[i].slotInfo.questObjectCollider != null)
					{
						slotsList[i].slotInfo.questObjectCollider.enabled = true;
					}
					slotsList[i].slotInfo.colliderOff = key.colliderOff;
					slotsList[i].slotInfo.colliderOffBool = key.isNeedToOffCollider;

					slotsList[i].slotInfo.colliderOn = key.colliderOn;
					slotsList[i].slotInfo.objectOn = key.objectOn;
					if (slotsList[i].slotInfo.colliderOff != null)
					{
						slotsList[i].slotInfo.colliderOff.enabled = false;
					}
					// The pickup message is sent once and then cleared, so it cannot fire again
					// for the next item.
					if (objSendTake != null)       // Вызов метода сразу при взятии предмета в инвентарь
					{
						objSendTake.SendMessage(methodNameTake);
						objSendTake = null;
						methodNameTake = string.Empty;
					}
					// The return stops the item from being copied into later free slots.
					return;
				}
			}
		}

		/// <summary>
		/// Проверка если объект сверху объекта с которым будет анализироваться для перехода дальше или для закрытия уровня
		/// </summary>
		/// <param name="objValue">Объект инвентаря который сталкивается с нужным объектом</param>
		public void CheckCollisionAndUseItem(GameObject objValue)
		{
			// questCollide is set and cleared by SlotController's trigger callbacks during the
			// drag.
			if (objValue.GetComponent<SlotController>().slotInfo.questCollide)
			{ 
				if (objValue.GetComponent<SlotController>().slotInfo.objToCollideWithString == "KeyDoor")		// Если объект с инвентаря на двери тогда закрывается уровень
				{
					levelController.LevelFinish();											// Вызов класса уровня чтобы закрыть уровень
				}
				if (objValue.GetComponent<SlotController>().slotInfo.objToCollideWithString == "SwipeObject")
				{
					levelController.LevelConditionToFinish();					// Вызов класса уровня чтобы передвинуть пазл на клетку
				}
				objValue.GetComponent<SlotController>().slotInfo.activeSprite = null;			// Очиста слота
				objValue.GetComponent<SpriteRenderer>().sprite = null;							// Код очиски
				objValue.GetComponent<BoxCollider2D>().enabled = false;							// Код очиски
				objValue.GetComponent<SlotController>().slotInfo.isActive = false;				// Код очиски
				objValue.GetComponent<SlotController>().slotInfo.objToCollideWithString = null; // Код очиски
				objValue.GetComponent<SlotController>().slotInfo.colliderOff = null;			// Код очиски
				// Zero local position puts the slot back at its anchor.
				objValue.transform.localPosition = Vector3.zero;								// Для перещения на начальную позицию во вне канваса

				if (objValue.GetComponent<SlotController>().slotInfo.questObjectCollider != null)
				{
					// The target collider is disabled only when the picked item asked for it. The
					// flag is then reset to true.
					if (objValue.GetComponent<SlotController>().slotInfo.colliderOffBool)
					{
						objValue.GetComponent<SlotController>().slotInfo.questObjectCollider.enabled = false;
					}
					objValue.GetComponent<SlotController>().slotInfo.questObjectCollider = null;
				}
				
				objValue.GetComponent<SlotController>().slotInfo.colliderOffBool = true;
				if (objValue.GetComponent<SlotController>().slotInfo.colliderOn != null)			// Если есть коллайдер для включения после использования объекта сл инвентаря
				{
					objValue.GetComponent<SlotController>().slotInfo.colliderOn.enabled = true;
				}
				if (objValue.GetComponent<SlotController>().slotInfo.objectOn != null)				// Если есть Обьект для включения после использования объекта сл инвентаря
				{
					objValue.GetComponent<SlotController>().slotInfo.objectOn.SetActive(true);
				}

				// The use message is sent after the slot is cleared, and then removed so it fires
				// only once.
				if (objValue.GetComponent<SlotController>().slotInfo.objSend != null)				// Вызов метода при взаимдейтсвия с объектом
				{
					objValue.GetComponent<SlotController>().slotInfo.objSend.SendMessage(objValue.GetComponent<SlotController>().slotInfo.methodName);
					objValue.GetComponent<SlotController>().slotInfo.objSend = null;
					objValue.GetComponent<SlotController>().slotInfo.methodName = string.Empty;
				}
			}
			else
			{
				objValue.transform.localPosition = new Vector3(0,0,0);		// Если никуда не вбили иначе возвращаем на место
			}

		}
	}
}
