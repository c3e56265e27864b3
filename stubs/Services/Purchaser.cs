// Stand-in for the in-app billing component (Unity IAP's Purchaser): it is there, and it never reports a payment.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;

    void Awake() { Instance = this; }
}
