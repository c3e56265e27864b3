using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Абстрактный класс для uwp уровней,каждый уровень который 
	/// будет наследовать этот класс,обязательно должнен переопределить все методы
	/// </summary>
	public abstract class ILevelController : MonoBehaviour
	{
		public abstract void StartLevel(); 	 //Старт уровня
		public abstract void LevelImplementation(); //Реализация самого уровня
		public abstract void LevelConditionToFinish();  // Условия чтобы перейти на следующий
		public abstract void LevelFinish(); //Метод для признака открытия двери
		public abstract void ResetObject(GameObject obj);	//Сброс объекта в первоначальное состояние
		public abstract void TapObject(GameObject obj); //Метод для вызова действия объекта-условия для перехода дальше
		public abstract void LoadNextLevel();           //Загрузка следующего уровня 
		public abstract void ReloadLevel();             //Перезапуск игры
		public abstract void ReloadLevelIfLose();             //Перезапуск игры если проиграл
		public abstract void SwipeObject(GameObject obj);		 //Для свайпинга объекта
		public virtual void ShowAdvertise()
		{
			if (NetChecker.NetCheck)
			{
				if (GoogleAds.Instance != null)
				{
					GoogleAds.Instance.ShowIntersitialAds();
				}
			}
		}
		public virtual void GameOver(){}

		public virtual void TapSwipedObject(GameObject obj){}

		public virtual void ResetSwipedObject(GameObject obj){}

	}
}
