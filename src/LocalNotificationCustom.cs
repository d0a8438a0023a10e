/*
 * Wraps an Android Java bridge class for posting, scheduling and clearing a local notification. A
 * lazily created singleton attaches the calling thread to the Java VM once, in its constructor.
 * Each method then fetches the current Unity activity and passes it to a static bridge method.
 * Create, schedule and clear all pass the same fixed id, so they address the same notification.
 */
using UnityEngine;

public class LocalNotificationCustom
{
    private const string LIB_BRIDGE_ANDROID="com.belsano.mmsandroid.Util";
    /// <summary>
    /// Passed to every bridge call, so all three methods share this one value.
    /// </summary>
    private const int id = 1234;

    private static LocalNotificationCustom _instance;
    public static LocalNotificationCustom instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalNotificationCustom();
            }
            return _instance;
        }
    }

   

    public LocalNotificationCustom()
    {

        AndroidJNI.AttachCurrentThread();
    }

    public void createNotification(string title, string content)
    {
        // The using blocks release the Java references for the player class, the activity and the
        // bridge after each call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaClass bridge = new AndroidJavaClass(LIB_BRIDGE_ANDROID))
                bridge.CallStatic("createNotification", activity,id,title,content);
        }
    }

    public void clearNotificationAndroid()
    {
        if (SceneManager.debugMode)
        {
            Debug.Log("Clear noti");
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaClass bridge = new AndroidJavaClass(LIB_BRIDGE_ANDROID))
                bridge.CallStatic("clearNotification", activity,id);
        }
    }
    public void ScheduleNotificationAndroid(string title, string content, int intervalMinute, int startHour, int startMinute)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaClass bridge = new AndroidJavaClass(LIB_BRIDGE_ANDROID))
                bridge.CallStatic("scheduleNotification",activity,id, title, content, intervalMinute, startHour, startMinute);
        }
    }
}
