// Stand-in for the Google Analytics v4 plug-in, kept across scenes: each call prints one line and sends nothing.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake()
    {
        if (instance != null) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogEvent(string category, string action, string label, long value)
    {
        Host.Print("[analytics] event " + category + " / " + action + " / " + label + " / " + value);
    }

    public void LogScreen(string title) { Host.Print("[analytics] screen " + title); }
}
