/*
 * Lets two named quest objects be held by separate fingers and reports that to LevelController45.
 * Each frame it walks every touch: one that begins on a QuestObject-tagged collider named
 * objTouchLeft or objTouchRight stores that object and its finger id and raises the controller's
 * matching flag. One that ends under a stored finger id clears that side, drops its flag and
 * disables that side's touch collider on the controller.
 */
using UnityEngine;

namespace DraleRa {
    public class Level45Touch : MonoBehaviour {
        public LevelController45 levelController;

        public string objTouchLeft;
        public string objTouchRight;

        private GameObject leftObj;
        private GameObject rightObj;
        /// <summary>
        /// Finger ids of the touches that grabbed each side; they are only compared while the
        /// matching object field is non-null, so an old id is ignored once that side is released.
        /// </summary>
        private int leftFinger;
        private int rightFinger;

        private void Update() {
            if (Input.touchCount > 0) {
                int touchCount = Input.touchCount;
                for (int i = 0; i < touchCount; i++) {
                    Touch touch = Input.GetTouch(i);

                    switch (touch.phase) {
                        case TouchPhase.Began:
                            // Casts a 2D ray from the camera through the finger's screen point;
                            // only the first collider along it is tested, so a QuestObject behind
                            // another collider is not picked.
                            Ray ray = Camera.main.ScreenPointToRay(touch.position);
                            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
                            if (hit && hit.collider.CompareTag("QuestObject")) {
                                if (hit.collider.gameObject.name == objTouchLeft) {
                                    leftObj = hit.collider.gameObject;
                                    leftFinger = touch.fingerId;
                                    levelController.leftTouchBool = true;
                                } else if (hit.collider.gameObject.name == objTouchRight) {
                                    rightObj = hit.collider.gameObject;
                                    rightFinger = touch.fingerId;
                                    levelController.rightTouchBool = true;
                                }
                            }

                            break;
                        case TouchPhase.Ended:
                            if (leftObj != null && touch.fingerId == leftFinger) {
                                leftObj = null;
                                levelController.leftTouchBool = false;
                                levelController.touchLeftCollider.enabled = false;
                            }
                            if (rightObj != null && touch.fingerId == rightFinger) {
                                rightObj = null;
                                levelController.rightTouchBool = false;
                                levelController.touchRightCollider.enabled = false;
                            }
                            break;
                    }
                }
            }
        }
    }
}//Level45Touch
