/*
 * Moves objects tagged StopkaObject together onto a cell in a grid puzzle. CheckNearObjects
 * raycasts from a given object in four directions and stores the tagged objects it finds.
 * TryMoveObjectsToCell then tweens those objects onto a target cell, stacks their sprites and
 * recomputes every cell's state. Both calls share stopkaObjectsList and touchBoolList, so
 * CheckNearObjects must run before TryMoveObjectsToCell for the same move. Once the last object
 * arrives, the cell states decide whether the level finishes or reloads as lost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class StopkaController : MonoBehaviour
    {
        [SerializeField] GameController c_gameController;
        /// <summary>
        /// This controller receives LevelFinish or ReloadLevelIfLose once the last move settles.
        /// </summary>
        public ILevelController levelController;

        [Tooltip("For cell Objects")]
        public List<CellObject> cellObjInfo = new List<CellObject>();

        [Tooltip("Длина луча от ячейки")]
        public float rayLength = 2f;
        [Tooltip("For moveObjects")]
        public List<Transform> moveObjectsList = new List<Transform>();

        Ray2D ray;
        RaycastHit2D hit;
        /// <summary>
        /// Holds one flag per ray direction, in the order right, left, up, down. Setup sets them
        /// and each move attempt clears them, and a move needs at least two set.
        /// </summary>
        List<bool> touchBoolList = new List<bool>(4) { false, false, false, false };
        /// <summary>
        /// Holds the tagged objects found by the last Setup, which are the ones the next move
        /// tweens and stacks.
        /// </summary>
        List<GameObject> stopkaObjectsList = new List<GameObject>();
        /// <summary>
        /// Nothing in this class turns this on from false, because the coroutine restores it only
        /// after a run that already required it to be true.
        /// </summary>
        [HideInInspector] public bool canMoveObjects;
        [HideInInspector] public bool b_gameLoose;
        /// <summary>
        /// Lets LevelFinish or the lose reload fire only once, until Start resets it.
        /// </summary>
        bool oneTime = true;

        void Awake()
        {
            canMoveObjects = false;
        }

        void Start()
        {
            oneTime = true;
        }

        /// <summary>
        /// Returns true when StopkaObject colliders lie within rayLength in at least two of the
        /// four directions from objPos. For example, hits to the right and above give true, while a
        /// hit only to the left gives false. The result becomes each cell's isActive, so a level
        /// ends only when no cell has two such neighbours.
        /// </summary>
        bool CheckCells(Transform objPos)
        {
            bool b_isActive = false;
            List<bool> b_listBoolCheck = new List<bool> { false, false, false, false };

            // The mask limits the casts to the CellObject layer, and the tag check then keeps only
            // StopkaObject colliders.
            int layerMask = 1 << LayerMask.NameToLayer("CellObject");
            RaycastHit2D[] hitRight = Physics2D.RaycastAll(objPos.position, Vector2.right, rayLength, layerMask);
            RaycastHit2D[] hitLeft = Physics2D.RaycastAll(objPos.position, Vector2.left, rayLength, layerMask);
            RaycastHit2D[] hitUp = Physics2D.RaycastAll(objPos.position, Vector2.up, rayLength, layerMask);
            RaycastHit2D[] hitDown = Physics2D.RaycastAll(objPos.position, Vector2.down, rayLength, layerMask);

            if (hitRight.Length > 0 || hitLeft.Length > 0 || hitUp.Length > 0 || hitDown.Length > 0)
            {
                if (hitRight.Length > 0)
                {
                    for (int i = 0; i < hitRight.Length; i++)
                    {
                        if (hitRight[i].collider.CompareTag("StopkaObject"))
                        {
                            b_listBoolCheck[0] = true;
                        }
                    }
                }

                if (hitLeft.Length > 0)
                {
                    for (int i = 0; i < hitLeft.Length; i++)
                    {
                        if (hitLeft[i].collider.CompareTag("StopkaObject"))
                        {
                            b_listBoolCheck[1] = true;
                        }
                    }
                }

                if (hitUp.Length > 0)
                {
                    for (int i = 0; i < hitUp.Length; i++)
                    {
                        if (hitUp[i].collider.CompareTag("StopkaObject"))
                        {
                            b_listBoolCheck[2] = true;
                        }
                    }
                }

                if (hitDown.Length > 0)
                {
                    for (int i = 0; i < hitDown.Length; i++)
                    {
                        if (hitDown[i].collider.CompareTag("StopkaObject"))
                        {
                            b_listBoolCheck[3] = true;
                        }
                    }
                }

            }

            // This counts the entries equal to this component's enabled flag, which, while the
            // component is enabled, is the number of directions with a hit.
            if (b_listBoolCheck.FindAll(p=> p == enabled).Count >= 2)
            {
                b_isActive = true;
            }

            return b_isActive;
        }

        /// <summary>
        /// Rebuilds stopkaObjectsList from the StopkaObject colliders in each direction and raises
        /// the matching touchBoolList flag. Flags are only set here and are reset by
        /// EnumTryMoveObjectsToCell. The list is emptied before the canMoveObjects check, so a call
        /// while moves are blocked leaves it empty.
        /// </summary>
        void Setup(Transform objTouch)
        {
            stopkaObjectsList.Clear();

            if (canMoveObjects)
            {
                int layerMask = 1 << LayerMask.NameToLayer("CellObject");
                RaycastHit2D[] hitRight = Physics2D.RaycastAll(objTouch.position, Vector2.right, rayLength, layerMask);
                RaycastHit2D[] hitLeft = Physics2D.RaycastAll(objTouch.position, Vector2.left, rayLength, layerMask);
                RaycastHit2D[] hitUp = Physics2D.RaycastAll(objTouch.position, Vector2.up, rayLength, layerMask);
                RaycastHit2D[] hitDown = Physics2D.RaycastAll(objTouch.position, Vector2.down, rayLength, layerMask);

                if (hitRight.Length > 0 || hitLeft.Length > 0 || hitUp.Length > 0 || hitDown.Length > 0)
                {
                    if (hitRight.Length > 0)
                    {
                        for (int i = 0; i < hitRight.Length; i++)
                        {
                            if (hitRight[i].collider.CompareTag("StopkaObject"))
                            {
                                stopkaObjectsList.Add(hitRight[i].collider.gameObject);
                                touchBoolList[0] = true;
                            }
                        }
                    }

                    // Shows the search range in the Scene view for 4 seconds.
                    Debug.DrawRay(objTouch.position, Vector3.right * rayLength, Color.green, 4);

                    if (hitLeft.Length > 0)
                    {
                        for (int i = 0; i < hitLeft.Length; i++)
                        {
                            if (hitLeft[i].collider.CompareTag("StopkaObject"))
                            {
                                stopkaObjectsList.Add(hitLeft[i].collider.gameObject);
                                touchBoolList[1] = true;
                            }
                        }
                    }

                    Debug.DrawRay(objTouch.position, Vector3.left * rayLength, Color.green, 4);

                    if (hitUp.Length > 0)
                    {
                        for (int i = 0; i < hitUp.Length; i++)
                        {
                            if (hitUp[i].collider.CompareTag("StopkaObject"))
                            {
                                stopkaObjectsList.Add(hitUp[i].collider.gameObject);
                                touchBoolList[2] = true;
                            }
                        }
                    }

                    Debug.DrawRay(objTouch.position, Vector3.up * rayLength, Color.green, 4);

                    if (hitDown.Length > 0)
                    {
                        for (int i = 0; i < hitDown.Length; i++)
                        {
                            if (hitDown[i].collider.CompareTag("StopkaObject"))
                            {
                                stopkaObjectsList.Add(hitDown[i].collider.gameObject);
                                touchBoolList[3] = true;
                            }
                        }
                    }

                    Debug.DrawRay(objTouch.position, Vector3.down * rayLength, Color.green, 4);
                }
            }
        }

        public void CheckNearObjects(GameObject obj)
        {
            if (canMoveObjects)
            {
                Setup(obj.transform);
            }
        }

        /// <summary>
        /// Starts a move toward objCenter only when moves are allowed and the game is not lost.
        /// </summary>
        public void TryMoveObjectsToCell(GameObject objCenter)
        {
            if (canMoveObjects && !b_gameLoose)
                StartCoroutine(EnumTryMoveObjectsToCell(objCenter));
        }

        IEnumerator EnumTryMoveObjectsToCell(GameObject objCenter)
        {
            if (canMoveObjects)
            {
                // Blocks new collection and moves until the 0.5 s wait at the end, which matches
                // the tween duration.
                canMoveObjects = false;

                float positionSpriteY = 0.03f;
                int sortingOrder = 7;

                // A move needs more than one collected object and hits in at least two directions.
                // Otherwise nothing moves, but moves stay blocked for the wait anyway.
                if (stopkaObjectsList.Count > 1 && touchBoolList.FindAll(p => p == enabled).Count >= 2)
                {
                    // Every completion callback captures this shared countdown, so only the last
                    // tween to finish runs the checks below. With three objects, the callbacks
                    // leave 2, 1, then 0.
                    int objectsOnTheWay = stopkaObjectsList.Count;
                    stopkaObjectsList.ForEach(p =>
                    {
                        p.transform.DOLocalMove(new Vector3(objCenter.transform.localPosition.x, objCenter.transform.localPosition.y, 0), 0.5f).OnComplete(() =>
                        {
                            // Sets the exact target coordinates, since CheckObjectsOnCells
                            // compares positions with exact equality.
                            p.transform.localPosition = new Vector3(objCenter.transform.localPosition.x, objCenter.transform.localPosition.y, 0);
                            if (--objectsOnTheWay > 0)
                            {
                                return;
                            }

                            // Stacks the sprites so later ones draw on top. With three objects,
                            // their Sprite children go to local y 0.03, 0.08 and 0.13 with sorting
                            // orders 7, 8 and 9. Each object needs a child named Sprite with a
                            // SpriteRenderer.
                            for (int i = 0; i < stopkaObjectsList.Count; i++)
                            {
                                stopkaObjectsList[i].transform.Find("Sprite").GetComponent<Transform>().DOLocalMove(new Vector3(0, positionSpriteY, 0), 0.05f);
                                stopkaObjectsList[i].transform.Find("Sprite").GetComponent<SpriteRenderer>().sortingOrder = sortingOrder;
                                sortingOrder += 1;
                                positionSpriteY += 0.05f;
                            }

                            stopkaObjectsList.Clear();




                            // Recomputes isActive before CheckObjectsOnCells, which then forces
                            // occupied cells inactive. In the reverse order, occupied cells could
                            // still count as active.
                            for (int i = 0; i < cellObjInfo.Count; i++)
                            {
                                cellObjInfo[i].info.isActive = CheckCells(cellObjInfo[i].info.pos);
                            }

                            CheckObjectsOnCells();

                            if (objCenter.GetComponent<CellObject>())
                            {
                                if (objCenter.GetComponent<CellObject>().info.isFinish)
                                {

                                    // On a finish cell, the level is won when no cell is active
                                    // and exactly one cell holds an object. With no active cells
                                    // and several occupied cells it is lost, and while any cell is
                                    // active play continues.
                                    if (cellObjInfo.FindAll(pr => pr.info.isActive).Count == 0 && cellObjInfo.FindAll(pr => pr.info.isHaveObjectOnCell).Count == 1)
                                    {
                                        print("Finish");
                                        if (oneTime)
                                        {
                                            oneTime = false;
                                            levelController.LevelFinish();
                                        }
                                    }
                                    else if (cellObjInfo.FindAll(pr => pr.info.isActive).Count == 0)
                                    {
                                        if (cellObjInfo.FindAll(pr => pr.info.isHaveObjectOnCell).Count >= 1)
                                        {
                                            print("Lose1");
                                            if (oneTime)
                                            {
                                                c_gameController.b_isLose = true;
                                                oneTime = false;
                                                levelController.ReloadLevelIfLose();
                                            }
                                        }
                                    }

                                }
                                else if (cellObjInfo.FindAll(pr => pr.info.isActive).Count == 0)
                                {
                                    // On any other cell, running out of active cells while an
                                    // object sits on a cell is a loss.
                                    if (cellObjInfo.FindAll(pr => pr.info.isHaveObjectOnCell).Count >= 1)
                                    {
                                        print("Lose2");
                                        if (oneTime)
                                        {
                                            c_gameController.b_isLose = true;
                                            oneTime = false;
                                            levelController.ReloadLevelIfLose();
                                        }
                                    }
                                }
                            }



                        });
                    });
                }

                // Clears the direction flags right after the tweens start, so the next Setup
                // begins with none set.
                for (int i = 0; i < touchBoolList.Count; i++)
                {
                    touchBoolList[i] = false;
                }
            }

            yield return new WaitForSeconds(0.5f);
            canMoveObjects = true;
            yield return null;
        }

        /// <summary>
        /// Rebuilds isHaveObjectOnCell. A cell counts as occupied, and is made inactive, when a
        /// transform in moveObjectsList has exactly the same local x and y, so a position off by
        /// any rounding does not match.
        /// </summary>
        void CheckObjectsOnCells()
        {
            cellObjInfo.ForEach(p => p.info.isHaveObjectOnCell = false);
            foreach (var item in cellObjInfo)
            {
                for (int i = 0; i < moveObjectsList.Count; i++)
                {
                    if (item.transform.localPosition.x == moveObjectsList[i].transform.localPosition.x)
                    {
                        if (item.transform.localPosition.y == moveObjectsList[i].transform.localPosition.y)
                        {
                            item.info.isHaveObjectOnCell = true;
                            item.info.isActive = false;
                        }
                    }
                }
            }
        }

    }
}
