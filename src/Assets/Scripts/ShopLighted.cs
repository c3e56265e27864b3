/*
 * Pulses a shop highlight every 17 seconds while mainObj is active. Each pulse shows lightShopObj,
 * scales it in a yoyo tween, and hides it when the tween completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class ShopLighted : MonoBehaviour
    {
        public GameObject lightShopObj;
        public GameObject mainObj;

        void Start()
        {
            // The first call runs at once, then every 17 seconds for the component's lifetime.
            InvokeRepeating("StartLight", 0f, 17f);
        }

        void StartLight()
        {
            // The coroutine is started and stopped by name, which lets this string form stop it.
            // The running tween is not stopped.
            StopCoroutine("EnumStartLight");
            if (mainObj.activeSelf)
            {
                StartCoroutine("EnumStartLight");
            }
        }

        IEnumerator EnumStartLight()
        {
            if (mainObj.activeSelf)
            {
                try
                {
                    lightShopObj.SetActive(true);
                    // Six yoyo loops of 2 seconds give 12 seconds, which ends before the next
                    // 17-second pulse.
                    lightShopObj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 2f)
                        .SetLoops(6, DG.Tweening.LoopType.Yoyo)
                        .OnComplete(() =>
                        {
                            lightShopObj.SetActive(false);
                        });
                }
                catch (System.Exception e)
                {
                    print(e);
                }

                yield return new WaitForSeconds(1f);
            }
        }
    }
}
