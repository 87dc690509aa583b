/*
 * Ball selection screen: a scrolled content strip picks the ball index, and each physics step
 * shows that ball enlarged with its size, description and lock state. Each topDeger entry packs a
 * minimum score (value % 1000, in thousands) and a stone price (value / 1000). Zero means
 * unlocked; KilitAc stores that zero in PlayerPrefs and Start reads it back. TopSecButon stores
 * the chosen index and returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopSec : MonoBehaviour {

    public Text txBoyut, txUcret, txAciklama, txMinK;
    public GameObject goSeciliTop, goKilitAc, goContent, goTopSecBtn, goUcret, goMinK;
    public GameObject[] goTopListe;
    public ParticleSystem psTas;

    string[] sAciklamalar = new string[27];

    /// <summary>
    /// Example: 150001 needs 1000 points (shown as "1K") and costs 150 stones; index 0 holds 0 and
    /// so is always open.
    /// </summary>
    int[] topDeger = new int [] {0,100000,150001,200002,200003,250004,250005,300006,300007,350008
            ,350009,400010,400012,500014,500016,600018,600020,700022,700024,800026,800028,1000030,1000033,1000036,1000040,
            1000045,2000050};

    int iTop, iTopEski;

	// Use this for initialization
	void Start ()
    {

        // One description per ball, in the same order as topDeger and goTopListe, taken from the
        // selected language's strings.
        sAciklamalar = new string[] {Genel.Diller[Genel.secDil][32],Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][32],Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][32]
        ,Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][32],Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][32],Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][32]
        ,Genel.Diller[Genel.secDil][24],Genel.Diller[Genel.secDil][27],Genel.Diller[Genel.secDil][25],Genel.Diller[Genel.secDil][27],Genel.Diller[Genel.secDil][25],Genel.Diller[Genel.secDil][27]
        ,Genel.Diller[Genel.secDil][25],Genel.Diller[Genel.secDil][28],Genel.Diller[Genel.secDil][25],Genel.Diller[Genel.secDil][28],Genel.Diller[Genel.secDil][26],Genel.Diller[Genel.secDil][28]
        ,Genel.Diller[Genel.secDil][30],Genel.Diller[Genel.secDil][28],Genel.Diller[Genel.secDil][31],Genel.Diller[Genel.secDil][29]};


        for (int sy = 0; sy < topDeger.Length; sy++) //toplardan herhangi birinin eskisi kalmiş ise sıfır a çevir çünkü pc den geriye log düşmüyor
        {
            // Only a stored zero is copied, so a bought ball stays open across sessions; any other
            // stored value is ignored.
            if (PlayerPrefs.GetInt("bblmtpd" + sy, topDeger[sy]) == 0)
                topDeger[sy] = PlayerPrefs.GetInt("bblmtpd" + sy, topDeger[sy]);
        }

        // Positions the strip so the saved ball is centered, with balls 160 units apart.
        goContent.transform.localPosition = new Vector2(Genel.secTop * -160, 0);
    }

    void FixedUpdate()
    {

        // Converts the strip offset back to an index, e.g. x = -480 gives |(-560)/160| = 3.5,
        // truncated to 3; x = 0 gives 0.
        iTop = (int)Mathf.Abs((goContent.transform.localPosition.x - 80) / 160);


        // Sound and vibration fire only when the centered ball changes.
        if (iTop != iTopEski)
        {
            if (Genel.sesAcikMi)
                Genel.sesPuan.Play();

            if (Genel.titresimAcikMi)
                Titresim.Vibrate(30);

            iTopEski = iTop;
        }

        goSeciliTop.GetComponent<SpriteRenderer>().sprite = goTopListe[iTop].GetComponent<SpriteRenderer>().sprite;


        goSeciliTop.transform.localScale = goTopListe[iTop].transform.localScale;

        // Hides the strip's own copy of the centered ball and shows its neighbours again, so only
        // the enlarged copy is visible; the guards keep indices within the 27 balls.
        goTopListe[iTop].GetComponent<SpriteRenderer>().enabled = false;

        if (iTop < 26)
            goTopListe[iTop + 1].GetComponent<SpriteRenderer>().enabled = true;
        if (iTop > 0)
            goTopListe[iTop - 1].GetComponent<SpriteRenderer>().enabled = true;


        txBoyut.text = goSeciliTop.transform.localScale.x / 20f + " mm";

        txAciklama.text = sAciklamalar[iTop];

        // Locked by score, e.g. 250004 needs 4000 points and shows "4K" instead of a price.
        if (Genel.toplam_puan < topDeger[iTop] % 1000 * 1000) //toplam puan küçük ise sande kilitl kilitöli gösterecek.
        {
            if (goTopSecBtn.activeSelf)    goTopSecBtn.SetActive(false);
            if (!goKilitAc.activeSelf)    goKilitAc.SetActive(true);
            if (!goMinK.activeSelf)   goMinK.SetActive(true); if (goUcret.activeSelf) goUcret.SetActive(false);

            txMinK.text = topDeger[iTop] % 1000 + "K";
        }
        else
        {
            // A zero entry (bought or free) reaches this branch for any non-negative score and
            // shows the select button.
            if (topDeger[iTop] < 1000) //topdeğer eski halinde ise secbutonunu aktif et
            {
                if (goKilitAc.activeSelf) goKilitAc.SetActive(false);
                if (!goTopSecBtn.activeSelf)
                    goTopSecBtn.SetActive(true);
            }
            else //eski haline dönmemişse ve puanı yetiyorsa
            {
                if (goTopSecBtn.activeSelf) goTopSecBtn.SetActive(false);
                if (!goKilitAc.activeSelf)
                    goKilitAc.SetActive(true);

                if (goMinK.activeSelf) goMinK.SetActive(false); if (!goUcret.activeSelf) goUcret.SetActive(true);
                // Price in stones, e.g. 250004 gives 250.
                txUcret.text = (topDeger[iTop] / 1000).ToString();
            }
        }

    }

    public void TopSecButon()
    {
        Genel.Dugme();

        Genel.secTop = iTop;
        Genel.Kaydet(false);

        SceneManager.LoadScene(0);
    }

    public void GeriButon()
    {
        Genel.Dugme();

        SceneManager.LoadScene(0);
    }

    public void KilitAc() //Topları kilit butonu
    {
        // Buying works only while the price label is shown, so balls still locked by score, or
        // already open, fall to the else branch.
        if (goUcret.activeSelf && Genel.tas_sayisi >= (topDeger[iTop] / 1000)) //parası varsa ücret gösteriyorsa ve para varsa
        {
            psTas.Play();

            if (Genel.sesAcikMi)
                Genel.sesTas.Play();
            if (Genel.titresimAcikMi)
                Titresim.Vibrate(200);

            Genel.tas_sayisi -= topDeger[iTop] / 1000;


            // Zero marks the ball as open both here and in the stored pref, so the next physics
            // step shows the select button.
            topDeger[iTop] = 0;
            PlayerPrefs.SetInt("bblmtpd" + iTop, topDeger[iTop]);

            // The bought ball also becomes the selected one and is saved.
            Genel.secTop = iTop;
            Genel.Kaydet(false);
        }
        else // para yoksa veya eski top ise (zaten sıfır yazıyor sıfır çıkarmaz. sıfır ise işlem yapmaz e kadar ki eski hali değil demektir.)
        {
            // Failure feedback: the box sound and a short vibration.
            if (Genel.sesAcikMi)
                Genel.sesKutu.Play();
            if (Genel.titresimAcikMi)
                Titresim.Vibrate(50);
        }
    }
}
