using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class Level16PointCollision : MonoBehaviour
    {
        private LevelController16 levelController;

        void OnEnable()
        {
            levelController = FindObjectOfType<LevelController16>();
        }

        void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "First")
            {
                collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
                levelController.firstCollide = true;
                levelController.LevelImplementation();
            }

            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "Second")
            {
                collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
            }

            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "Third")
            {
                collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
                levelController.secondCollide = true;
                levelController.LevelImplementation();
            }

            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "Fourth")
            {
                collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
            }

            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "Fifth")
            {
                collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
            }

            if (collision.transform.CompareTag("Player") && collision.gameObject.name == "Six")
            {
               collision.gameObject.GetComponent<Animator>().SetTrigger("Touch");
               levelController.thirdCollide = true;
               levelController.LevelImplementation();
            }
        }

        void OnTriggerExit2D(Collider2D collision)
        {
            
        }
    }
}
