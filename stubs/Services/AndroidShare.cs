// Stand-in for Android's share sheet (the ACTION_SEND intent): prints what would be shared.
using UnityEngine;

public static class AndroidShare
{
    public static void ShareText(string subject, string text) { Host.Print("[share] " + subject + ": " + text); }
}
