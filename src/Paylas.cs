/*
 * Shares a fixed text through an Android share chooser when PaylasButon is called, and blocks
 * further shares until the app has focus again. PaylasButon starts the PaylasEkran coroutine only
 * while no share is running. The coroutine sets the busy flag, waits, sends the intent on device
 * builds, then waits for OnApplicationFocus to report focus before it clears the flag.
 */
using UnityEngine;
using System.Collections;

public class Paylas : MonoBehaviour
{
    bool paylasiliyorMu = false; // paylaşma butonuna bir kez basılmasını sağlar
    bool isFocus = false; // uygulamada işlem bitince focus eventini tetikler

    public void PaylasButon()
    {
        if (!paylasiliyorMu)
            StartCoroutine(PaylasEkran());
    }

    IEnumerator PaylasEkran()
    {
        paylasiliyorMu = true;

        yield return new WaitForEndOfFrame();
        // Real-time waits keep running even when the game changes Time.timeScale or sets it to
        // zero.
        yield return new WaitForSecondsRealtime(0.3f);
        // In the editor no intent is sent, and the coroutine goes straight to waiting for focus.
        if (!Application.isEditor) // sadece apk lerde çalışması için
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Brick Breaker - LanvaTec \n https://play.google.com/store/apps/details?id=com.lanvatec.brickbreaker");
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Brick Breaker - LanvaTec");
            currentActivity.Call("startActivity", chooser);
            // Gives the chooser time to take focus, so that isFocus turns false before the focus
            // wait starts; otherwise the stale true value could clear the flag at once.
            yield return new WaitForSecondsRealtime(1f);
        }

        yield return new WaitUntil(() => isFocus == true); // uygulama tekrar focuslanınca

        paylasiliyorMu = false; // paylaşma butonu tekrar basılır hale gelir



    }

    void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }


	void Start () {
		
	}
	
	void Update () {
		
	}
}
