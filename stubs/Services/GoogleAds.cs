// Stand-in for the Google Mobile Ads plug-in's GoogleAds component: kept across scenes, online and offline;
// each call prints one line and shows nothing.
using UnityEngine;

public class GoogleAds : MonoBehaviour
{
    public static GoogleAds Instance;

    void Awake()
    {
        if (Instance != null) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowSmallBanner() { Host.Print("[ads] banner"); }
    public void ShowIntersitialAds() { Host.Print("[ads] interstitial"); }
}
