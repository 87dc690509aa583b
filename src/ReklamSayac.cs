/*
 * Each frame sets this object's text and scale from the interstitial ad state and the countdown in
 * Genel.reklamTimeSay. With no network or no loaded ad it shows the starting scale. During the
 * countdown, the object named reklamYasak shows the time left and any other object is flattened.
 * After the countdown only reklamYasak is flattened.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReklamSayac : MonoBehaviour {
    Vector3 ilkSkala = new Vector3();

	// Use this for initialization
	void Start () {
        // Saved once so later frames can restore the object after it has been flattened.
        ilkSkala = this.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

        if (Application.internetReachability == NetworkReachability.NotReachable || !AdmobReklam.gecisAdmob.IsLoaded()) //internet yoksa veya geçiş reklamı yüklü değilse aktif değil
        {
            if (this.gameObject.name == "reklamYasak")
            {
                this.gameObject.GetComponent<Text>().text = string.Empty;
                this.transform.localScale = ilkSkala;
            }
            else
                this.transform.localScale = ilkSkala;
        }
        else
        {

            int kalanSaniye = (int)(Genel.reklamTimeSay - Time.time);

            if (kalanSaniye >= 0)
            {
                if (gameObject.name == "reklamYasak")
                {
                    this.gameObject.transform.localScale = ilkSkala;
                    // Formats as minutes:seconds with the seconds padded, e.g. 75 becomes "1:15"
                    // and 65 becomes "1:05".
                    this.gameObject.GetComponent<Text>().text = kalanSaniye / 60 + ((kalanSaniye % 60) < 10 ? ":0" : ":") + kalanSaniye % 60;
                }

                else
                    this.gameObject.transform.localScale = new Vector3(50, 0.000005f, 1);
            }
            else
            {
                if (gameObject.name == "reklamYasak")
                    this.gameObject.transform.localScale = new Vector3(0.9f, 0.000009f, 1);
            }

        }
    }
}
