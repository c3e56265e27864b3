using UnityEngine;

namespace DraleRa
{
    /// <summary>
    /// Обучение на первых уровнях: рука показывает, что делать
    /// </summary>
    public abstract class ITutorialInterface : MonoBehaviour
    {
        public abstract void f_StartTutorial();
        public abstract void f_EndTutorial();
    }
}
