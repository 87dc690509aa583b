using UnityEngine;

/// <summary>
/// Vibrates the phone for the given milliseconds through Android's vibrator service, reached the
/// same way Paylas reaches the activity. Nothing happens in the editor.
/// </summary>
public static class Titresim
{
    public static void Vibrate(long milisaniye)
    {
        if (!Application.isEditor)
        {
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject titresimServisi = currentActivity.Call<AndroidJavaObject>("getSystemService", "vibrator");
            titresimServisi.Call("vibrate", milisaniye);
        }
    }
}
