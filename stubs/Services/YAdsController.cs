// Stand-in for the Android toast of the ads plug-in: prints the toast's text.
using UnityEngine;

public static class YAdsController
{
    public static void ShowToast(string text) { Host.Print("[toast] " + text); }
}
