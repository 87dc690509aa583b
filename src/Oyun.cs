/*
 * Runs one game scene in which balls are fired at a grid of box prefabs. Update turns mouse or
 * touch input into an aim vector for one of three shot methods. FixedUpdate drives everything else
 * as a state machine on the static oyun_durumu: 1 for play, 2 for the pause or reward panel, 3 for
 * game over. Releasing the aim starts a volley that FixedUpdate fires one ball at a time through
 * TopOlustur; when no balls are left to fire, it builds a new row, spawns it column by column,
 * raises the level and saves. Board state lives in Genel's 12x12 arrays, whose row 0 holds level,
 * ball count, launch x and super uses. EkranKayitYenile rotates the temporary, current and undo
 * copies, and KayittanYükle spawns boxes from them when countdown fields reach 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Oyun : MonoBehaviour {

    /// <summary>
    /// Box prefabs indexed by the codes in iuret and by saved cell values modulo 100; KutuOlustur
    /// indexes this array before any range check, so every code it receives must be a valid index.
    /// </summary>
    public GameObject[] prefKutular;

    public GameObject goReklamYasak, goYardimEl, goAtisDevam, goMukemmel, goMkmmlPerde, goPauseNesneler, goOdulNesneler, goIlkDokun, goIkaz, goIbreCizgi, goIbre, goSuperBtn, goSuperBtnYasak;
    public GameObject goGeriAlBtn, goPanelGeriAl, goPanelPause, goPanelOyunBitti,goHat, goMaskot, goMasGozSag, goMasGozSol, goMasText, goHizBtn, goPauseBtn, txScore, txBest;
    public GameObject pTop;

    public Text txObScore, txObBest, txSuperBtn, txBoyut, txMukemmel;

    public TextMesh txmHediyeTas, tmxOdul, tmxTPSay;

    public ParticleSystem psOdul;

    public static int sesPatlaSira = 0, playSeviyesi=0, atisOncKutuSay=0, odulEkranSay = 0;
    /// <summary>
    /// atis_yontemi selects the shot control: 0 aims from the mascot toward the touch, with goIbre
    /// as a slider below it; 1 fires opposite the drag from the first touch; 2 fires along that
    /// drag. oyunCesit is the grid width, and the save-array branches only handle 7, 9 and 11.
    /// </summary>
    public static int kutuSesFasila = 0, atis_yontemi = 0, oyunCesit = 9, kutuSay = 0, superKullanimSay = 0, bonusSay = 0;
    public static int kutuHareketSayac = 0, ekranSilSayac = 0, gerialSayac = 0, superMaskotSay = 0, kayitliEkranYukleSayac = 0;
    public static int top_sayisi = 1, atilacak_top_sayisi = 1, hareketli_topSay = 0, hareketli_klonTopSay = 0;
    public static int seviye = 1;
    /// <summary>
    /// oyun_durumu is 1 while play logic runs, 2 while the pause or reward panel shows, 3 while
    /// game over shows, and 4 is set by AnaMenu just before scene 0 loads.
    /// </summary>
    public static int oyun_durumu = 1, ekranKayitYenileSayac = 0, oncekiBonusSutunu = 0;

    public static bool islemYokMu = false, oyunBaslangiciMi = false;
    public static bool ikazMi = false, buyukKutuMu = false, odulEkranKapamaIstegiMi = false;
    private bool atisAniMi;

    /// <summary>
    /// uret_sayac sequences row creation: oyunCesit + 2 builds iuret, oyunCesit + 1 down to 2
    /// spawns one column per fixed step, 1 raises the level and saves, and 0 is idle. kutuKare is
    /// the cell size, reset to 1092 / oyunCesit with integer division (7 gives 156, 9 gives 121, 11
    /// gives 99).
    /// </summary>
    public static float uret_sayac = 0, kutuKare = 156;
    /// <summary>
    /// Launch point of the volley; y stays -510 in every assignment here, and x is restored from
    /// column 2 of a saved header row.
    /// </summary>
    public static Vector2 atis_mevkii = new Vector2(0, -510);
    private Vector2 ilkDokunMev = Vector2.zero;
    private bool yeniOyunMu = false, oyunDokunmaMi;
    private float olcek = 1;
    /// <summary>
    /// Time accumulated in fixed steps; it resets to 0 on each shot release and at game over, and
    /// wraps to 0 past 9999999.
    /// </summary>
    public static float saykil = 0;

    private GameObject goTop;
    public Animator yardimAnim;
    /// <summary>
    /// fXyon and fYyon are written by Update while aiming and read by FixedUpdate when firing;
    /// olcek is their length divided by 250, so each fired vector has the same length.
    /// </summary>
    private float atisFasila = 0f, fAci = 0, fXyon = 0, fYyon, oranW, oranH;
    /// <summary>
    /// Plan for the row being spawned, one slot per column up to 11: -1 is empty, -2 is a reserved
    /// column, and any value of 0 or more is a prefab code.
    /// </summary>
    private int[] iuret;

    void Start()
    {
        // Static fields survive scene reloads, so the opening runs here only when oyunBaslangiciMi
        // is false; when it is true, FixedUpdate calls OyunAcilis during state 1 instead.
        if (!oyunBaslangiciMi)
            OyunAcilis();

        // These ratios map screen pixels to a 1080x1920 reference space; Update then subtracts 540
        // and 960 so that (0, 0) is the screen centre.
        oranW = 1080f / Screen.width;
        oranH = 1920f / Screen.height;
    }

    public void Update()
    {
        // On a 540x960 screen oranW and oranH are both 2, so pixel (270, 480) becomes (0, 0) and
        // pixel (0, 0) becomes (-540, -960).
        Vector2 touchedAt = new Vector2(oranW * Input.mousePosition.x - 540, oranH * Input.mousePosition.y - 960);

        if (Input.GetMouseButtonDown(0))
        {
            // A tap can request closing the reward screen only while more than five steps remain;
            // FixedUpdate acts on the request once the count has fallen below 170.
            if (odulEkranSay > 5)
                odulEkranKapamaIstegiMi = true;

            // The shot is armed on mouse-down. SuperButon, GeriAlButon and the pause and game-over
            // states clear this flag, so a release that follows them fires nothing until the next
            // press.
            oyunDokunmaMi = true;
            // The start point is recorded only inside the band -760 to 780, so presses on the top
            // bar or the bottom strip keep the previous start point.
            if (touchedAt.y > -760 && touchedAt.y < 780)
            {
                ilkDokunMev = touchedAt;

                if (atis_yontemi > 0)
                {
                    goIlkDokun.SetActive(true);
                    goIlkDokun.transform.localPosition = ilkDokunMev;
                }
            }
        }

        // The goIbre slider belongs to method 0 only, so the other methods hide it and its line
        // every frame.
        if (atis_yontemi != 0 && goIbre.activeSelf)
        {
            goIbre.SetActive(false);
            goIbreCizgi.SetActive(false);
        }

        // Aiming needs the play state and a touch below 780. The lower bound is -820 for the drag
        // methods and -760 for method 0, which leaves the strip beneath free for the slider.
        if (oyun_durumu == 1 && touchedAt.y < 780) 
        {
            if ((atis_yontemi > 0 && touchedAt.y > -820) || (atis_yontemi == 0 && touchedAt.y > -760))
            {
                // Method 1 needs the current point below the start point and method 2 needs it
                // above. A drag in the wrong direction takes the else branch, which hides the aim
                // line and recentres the slider.
                if (atis_yontemi == 0 || (atis_yontemi == 1 && ilkDokunMev.y > touchedAt.y) || (atis_yontemi == 2 && ilkDokunMev.y < touchedAt.y)) {
                    // Aiming is allowed only when every ball is back, so the count to fire equals
                    // the total, no ball or clone is moving, and islemYokMu holds.
                    if (atilacak_top_sayisi == top_sayisi && hareketli_topSay==0 && hareketli_klonTopSay == 0 && islemYokMu)
                    {
                        if (Input.GetMouseButton(0))
                        {
                            // fOran caps the horizontal component at the vertical distance times
                            // fOran, so a shot is never flatter than that slope. With oyunCesit 9,
                            // a 20 unit rise and a 300 unit sideways offset are capped to 228 with
                            // the offset's sign.
                            float fOran = oyunCesit == 7 ? 9.27f : oyunCesit == 9 ? 11.4f : 12.8f;

                            if (atis_yontemi == 0)
                            {
                                // When the touch is above the mascot, the vector runs from the
                                // touch to the mascot, with the cap applied. When it is below, the
                                // vector comes from the slider's current position, so dragging
                                // along the bottom strip steers the shot.
                                fXyon = touchedAt.y > goMaskot.transform.localPosition.y ?
                                    Mathf.Abs(goMaskot.transform.localPosition.x - touchedAt.x) <= Mathf.Abs(touchedAt.y - goMaskot.transform.localPosition.y) * fOran ?
                                    goMaskot.transform.localPosition.x - touchedAt.x :
                                    Mathf.Abs(touchedAt.y - goMaskot.transform.localPosition.y) * fOran * (goMaskot.transform.localPosition.x - touchedAt.x < 0 ? -1 : 1)
                                    : -goIbre.transform.position.x;
                                // For a touch below the mascot, fYyon is the slider's y (-680)
                                // plus its |x| times a per-grid factor. The factors make the
                                // slider's end match the fOran cap: with grid 9 at x = 275, fYyon
                                // = -680 + 655.9 = -24.1, and 275 / 24.1 is about 11.4.
                                fYyon = touchedAt.y > goMaskot.transform.localPosition.y ?
                                    goMaskot.transform.localPosition.y - touchedAt.y : goIbre.transform.position.y + Mathf.Abs(goIbre.transform.position.x * (oyunCesit == 11 ? 2.394f : (oyunCesit == 9) ? 2.385f : 2.365f));
                                // The slider moves after it has been read, so the vector uses last
                                // frame's position. x is clamped to -275..275 at y -680, and the
                                // slider recentres when the touch goes above the mascot.
                                goIbre.transform.position = touchedAt.y < goMaskot.transform.localPosition.y ?
                                                new Vector2(touchedAt.x <= 275 && touchedAt.x >= -275 ? touchedAt.x : touchedAt.x > 275 ? 275 :-275, -680) : new Vector2(0, -680);
                            }

                            if (atis_yontemi == 1)
                            {
                                // Method 1 measures from the first touch to the current point,
                                // with the same cap. fYyon is negative because the drag goes
                                // downward, and firing negates both parts, so the ball flies
                                // opposite the drag.
                                fXyon = Mathf.Abs(touchedAt.x - ilkDokunMev.x) <= Mathf.Abs(ilkDokunMev.y - touchedAt.y) * fOran ?
                                    touchedAt.x - ilkDokunMev.x : Mathf.Abs(ilkDokunMev.y - touchedAt.y) * fOran * (touchedAt.x - ilkDokunMev.x < 0 ? -1 : 1);
                                
                                fYyon = touchedAt.y - ilkDokunMev.y;
                               
                                goIlkDokun.GetComponent<LineRenderer>().SetPosition(0, goIlkDokun.transform.localPosition);
                                goIlkDokun.GetComponent<LineRenderer>().SetPosition(1, touchedAt);

                                goIlkDokun.GetComponent<LineRenderer>().startWidth = 1;
                                goIlkDokun.GetComponent<LineRenderer>().endWidth = 50;
                            }
                            if (atis_yontemi == 2)
                            {
                                // Method 2 mirrors method 1: x is measured from the current point
                                // back to the start, and fYyon is forced negative, so the fired
                                // vector always points up and to the same side the finger moved.
                                fXyon = Mathf.Abs(ilkDokunMev.x - touchedAt.x) <= Mathf.Abs(touchedAt.y - ilkDokunMev.y) * fOran ?
                                    ilkDokunMev.x - touchedAt.x : Mathf.Abs(touchedAt.y - ilkDokunMev.y) * fOran * (ilkDokunMev.x - touchedAt.x < 0 ? -1 : 1);

                                fYyon = -Mathf.Abs(touchedAt.y - ilkDokunMev.y);
                                goIlkDokun.GetComponent<LineRenderer>().SetPosition(0, goIlkDokun.transform.localPosition);
                                goIlkDokun.GetComponent<LineRenderer>().SetPosition(1, touchedAt);

                                goIlkDokun.GetComponent<LineRenderer>().startWidth = 50;
                                goIlkDokun.GetComponent<LineRenderer>().endWidth = 1;
                            }

                            // A zero component would make olcek zero or make the angle formula
                            // divide by zero, so each zero becomes 0.01.
                            if (fXyon == 0)
                                fXyon = 0.01f;
                            if (fYyon == 0)
                                fYyon = 0.01f;

                            // For fXyon -30 and fYyon -40 the length is 50, so olcek is 0.2 and
                            // the fired vector (-fXyon / olcek, -fYyon / olcek) is (150, 200), 250
                            // long whatever the drag length.
                            olcek = Mathf.Sqrt(Mathf.Pow(fXyon, 2) + Mathf.Pow(fYyon, 2)) / 250;

                            // The acos argument reduces to -fXyon over the vector's length. For
                            // fXyon -30 and fYyon -40 that gives acos(0.6) = 53.13 degrees, minus
                            // 90 is -36.87, which tilts the line and eyes clockwise toward a shot
                            // aimed up and to the right.
                            fAci = Mathf.Rad2Deg * Mathf.Acos((Mathf.Pow(-fXyon, 2)) / (-fXyon * Mathf.Sqrt(Mathf.Pow(-fXyon, 2) + Mathf.Pow(fYyon, 2)))) - 90;

                            goHat.SetActive(true);
                            goHat.transform.localEulerAngles = new Vector3(0, 0, fAci);
                            goMasGozSag.SetActive(true);
                            goMasGozSag.transform.localEulerAngles = new Vector3(0, 0, fAci);
                            goMasGozSol.SetActive(true);
                            goMasGozSol.transform.localEulerAngles = new Vector3(0, 0, fAci);
                        }
                        else
                        {
                            goHat.SetActive(false);
                            goIlkDokun.SetActive(false);
                            // Releasing fires only if the press armed the shot; the volley itself
                            // runs in FixedUpdate while atisAniMi is true.
                            if (Input.GetMouseButtonUp(0) && oyunDokunmaMi)
                            {
                                atisAniMi = true;
                                // The box count at release is kept so FixedUpdate can measure how
                                // many boxes this volley has cleared.
                                atisOncKutuSay = kutuSay;

                                // The key is set to 1 here and back to 0 after the next row is
                                // saved, on undo, and when leaving for the menu while balls are
                                // moving.
                                PlayerPrefs.SetInt("bblmxx", 1);
                                
                                ikazMi = false;
                                // The undo button appears only after level 0, when the current
                                // save for this grid has a header level and at least 10 stones are
                                // held, which is the price GeriAlButon charges.
                                if (seviye > 0 && ((oyunCesit == 7 && Genel.ekranK7[0, 0] > 0) || (oyunCesit == 9 && Genel.ekranK9[0, 0] > 0) || (oyunCesit == 11 && Genel.ekranK11[0, 0] > 0)) && (Genel.tas_sayisi >= 10))
                                    goGeriAlBtn.SetActive(true);
                                // Both moving counters start at zero so the volley fires from a
                                // clean count; each TopOlustur call adds one.
                                hareketli_topSay = hareketli_klonTopSay = 0;

                                Time.timeScale = 1;
                                saykil = 0;
                                atisFasila = 0;
                                // Clearing yeniOyunMu lets the rows built after this shot raise
                                // the level and spawn at the normal height.
                                yeniOyunMu = false;
                            }
                        }
                    }
                    else
                    {
                        // Any frame that cannot aim hides the line, recentres the slider and hides
                        // the eyes, except while a volley or the super animation uses them.
                        goHat.SetActive(false);
                        goIbre.transform.position = new Vector2(0, -680);
                        if (!atisAniMi && superMaskotSay==0)
                        {
                            goMasGozSag.SetActive(false);
                            goMasGozSol.SetActive(false);
                        }
                    }
                }
                else
                {
                    goHat.SetActive(false);
                    goIbre.transform.position = new Vector2(0, -680);
                    if (!atisAniMi && superMaskotSay == 0)
                    {
                        goMasGozSag.SetActive(false);
                        goMasGozSol.SetActive(false);
                    }
                }
            }
            else
            {
                goHat.SetActive(false);
                goIbre.transform.position = new Vector2(0, -680);
                if (!atisAniMi && superMaskotSay == 0)
                {
                    goMasGozSag.SetActive(false);
                    goMasGozSol.SetActive(false);
                }
            }
        }
        else
        {
            goHat.SetActive(false);
            goIbre.transform.position = new Vector2(0, -680);
            if (!atisAniMi && superMaskotSay == 0)
            {
                goMasGozSag.SetActive(false);
                goMasGozSol.SetActive(false);
            }
        }

        // This block runs after the aiming block and only checks the band and readiness, not the
        // drag direction, so methods 1 and 2 draw the drag line whenever the button is held.
        // Otherwise the marker hides, which also hides it after release.
        if (Input.GetMouseButton(0) && oyun_durumu == 1 && touchedAt.y < 780 && touchedAt.y > -820 && atilacak_top_sayisi == top_sayisi && hareketli_topSay == 0 && hareketli_klonTopSay == 0 && islemYokMu)
        {
            if (atis_yontemi == 1)
            {
                goIlkDokun.SetActive(true);

                goIlkDokun.GetComponent<LineRenderer>().SetPosition(0, goIlkDokun.transform.localPosition);
                goIlkDokun.GetComponent<LineRenderer>().SetPosition(1, touchedAt);

                goIlkDokun.GetComponent<LineRenderer>().startWidth = 1;
                goIlkDokun.GetComponent<LineRenderer>().endWidth = 75;
            }
            if (atis_yontemi == 2)
            {
                goIlkDokun.SetActive(true);

                goIlkDokun.GetComponent<LineRenderer>().SetPosition(0, goIlkDokun.transform.localPosition);
                goIlkDokun.GetComponent<LineRenderer>().SetPosition(1, touchedAt);

                goIlkDokun.GetComponent<LineRenderer>().startWidth = 75;
                goIlkDokun.GetComponent<LineRenderer>().endWidth = 1;
            }
        }
        else
        {
            goIlkDokun.SetActive(false);
        }
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step length, so saykil sums fixed-step
        // time.
        saykil += Time.deltaTime;
        if (saykil > 9999999)
            saykil = 0;

        // The reward screen counts down one per fixed step. A pending tap request jumps the count
        // to 1 once it is below 170, and the state 2 block then resumes play when the count is
        // under 2.
        if(odulEkranSay > 1)
        {
            odulEkranSay--;
            if (odulEkranSay < 170 && odulEkranKapamaIstegiMi) {
                odulEkranSay = 1;
                odulEkranKapamaIstegiMi = false;
            }

            // The reward screen forces state 2 every step, so the pause panel stays up and shows
            // the reward objects.
            oyun_durumu = 2;

            if (Genel.sesAcikMi && !Genel.sesMukemmel.isPlaying)
                Genel.sesMukemmel.Play();

            // While the reward screen runs with vibration on, it vibrates on every count that is a
            // multiple of 82.
            if (Genel.titresimAcikMi && (odulEkranSay % 82)==0)
                Titresim.Vibrate(500L);
        }
        
        // The help hand shows only on the session's first level, or on the next level with method
        // 0, while the game is idle and ready. Its animation index is the shot method, or -1 for
        // that second case.
        goYardimEl.SetActive((Genel.atisYontemiSecildiMi) && ((seviye - playSeviyesi == 0) || (seviye - playSeviyesi == 1 && atis_yontemi ==0)) && (!goHat.activeSelf && hareketli_topSay + hareketli_klonTopSay == 0 && oyun_durumu == 1 && !atisAniMi) && islemYokMu);
        if (goYardimEl.activeSelf) {
            if (seviye - playSeviyesi == 0 && Genel.atisYontemiSecildiMi)
                yardimAnim.SetInteger("anim_no", atis_yontemi);
            if (seviye - playSeviyesi == 1 && Genel.atisYontemiSecildiMi && atis_yontemi == 0)
                yardimAnim.SetInteger("anim_no", -1);
        }

        if (oyun_durumu == 1) // Oyun Durumu 1 İken Çalışan Kodlar
        {
            // Once nothing is moving, a speed-up from HizButon ends and time returns to normal.
            if (hareketli_klonTopSay + hareketli_topSay == 0 && Time.timeScale > 1)
                Time.timeScale = 1;

            if (kutuSesFasila > 0)
                kutuSesFasila--;

            if (oyunBaslangiciMi)
                OyunAcilis();

            // The curtain shows until oyunCesit (n) boxes minus one, times two, have been cleared
            // since release, and slides right in proportion. With n = 9 the threshold is 16, so 4
            // cleared boxes target x = 160 / 16 × 4 = 40.
            goMkmmlPerde.SetActive((atisOncKutuSay - kutuSay < (oyunCesit - 1) * 2));
            goMukemmel.SetActive(hareketli_klonTopSay + hareketli_topSay > 0 && atisOncKutuSay >= (oyunCesit - 1) * 2 && (atisOncKutuSay - kutuSay) > 0);
            if (goMkmmlPerde.activeSelf)
                goMkmmlPerde.transform.localPosition = Vector3.Lerp(goMkmmlPerde.transform.localPosition, new Vector3((atisOncKutuSay - kutuSay) > 0 ? 160f / ((oyunCesit - 1) * 2) * (atisOncKutuSay - kutuSay) : 0, -8, 0), 0.05f);

            goIkaz.SetActive(ikazMi);

            // The super button's state refreshes only while idle; during any action it is hidden.
            // It shows when ikazMi is set and is greyed while stones are below the current price.
            if (islemYokMu && hareketli_topSay == 0 && hareketli_klonTopSay == 0)
            {
                goSuperBtn.SetActive(ikazMi);
                goSuperBtnYasak.SetActive(ikazMi && Genel.tas_sayisi < (50 + (superKullanimSay * 25)));
                if (superKullanimSay < 0)
                    superKullanimSay = 0;
                // The price rises by 25 per use in this game: 50, 75, 100, and so on, the same sum
                // SuperButon charges.
                txSuperBtn.text = "-" + (50 + (superKullanimSay * 25)); //     50  75  100 125 ...
            }
            else if(goSuperBtn.activeSelf)            
                goSuperBtn.SetActive(false);
            
            // Time since the last ball, reset by each ball and by release; it paces the volley.
            atisFasila += Time.deltaTime;

            if (kayitliEkranYukleSayac > 0)
                kayitliEkranYukleSayac--;

            // SuperButon sets 5, which slides the mascot to the launch centre. (int)x / 5 equals 0
            // only for |x| below 5, and then the mascot snaps, shows "SUPER" and goes to 3.
            if(superMaskotSay >= 4)
            {
                atis_mevkii = new Vector2(0, -510);
                goMaskot.transform.position = Vector3.Lerp(goMaskot.transform.position, atis_mevkii, 0.05f);
                if((int)goMaskot.transform.localPosition.x / 5 == (int)atis_mevkii.x / 5)
                {
                    if (Genel.sesAcikMi)
                        Genel.sesYukari.Play();
                    if (Genel.titresimAcikMi)
                        Titresim.Vibrate(300L);
                      
                    goMaskot.transform.localPosition = atis_mevkii;
                    goMasGozSol.SetActive(true);
                    goMasGozSag.SetActive(true);
                    goMasText.GetComponent<TextMesh>().text = "SUPER";
                    goMasText.GetComponent<TextMesh>().fontSize = 44;
                    goMasGozSol.transform.localEulerAngles = new Vector3(0, 0, -45f);
                    goMasGozSag.transform.localEulerAngles = new Vector3(0, 0, 45f);
                    superMaskotSay = 3;
                }
            }
            if(superMaskotSay == 3)
            {
                // State 3 lifts the mascot toward y 760 and switches to state 2 at 740, because a
                // lerp only approaches its target and would never reach 760 exactly.
                goMaskot.transform.localPosition = Vector3.Lerp(goMaskot.transform.position, new Vector2(0, 760f), 0.05f);
                if (goMaskot.transform.localPosition.y > 740f)
                {
                    if (Genel.sesAcikMi)
                        Genel.sesAsagi.Play();
                    if (Genel.titresimAcikMi)
                        Titresim.Vibrate(700L);

                    Genel.DiziReset(1);
                    superMaskotSay = 2;
                    goMasGozSol.transform.localEulerAngles = new Vector3(0, 0, -135f);
                    goMasGozSag.transform.localEulerAngles = new Vector3(0, 0, 135f);
                }
            }

            if(superMaskotSay == 2)
            {
                // The target sits 60 below the launch y, so the lerp actually crosses the launch y
                // and ends state 2 in a finite number of steps.
                goMaskot.transform.localPosition = Vector3.Lerp(goMaskot.transform.position, new Vector2(0, atis_mevkii.y - 60), 0.04f);
                if (goMaskot.transform.localPosition.y < atis_mevkii.y)
                    superMaskotSay = 1;
            }

            // State 1 restores the mascot, writes the level header into the temporary grid and
            // commits it with EkranKayitYenile(false), so the board after the super move becomes
            // the current save.
            if(superMaskotSay == 1)
            {
                goMaskot.transform.localPosition = atis_mevkii;
                goMasText.GetComponent<TextMesh>().text = top_sayisi.ToString();
                goMasText.GetComponent<TextMesh>().fontSize = 56;
                goMasGozSol.transform.localEulerAngles = Vector3.zero;
                goMasGozSag.transform.localEulerAngles = Vector3.zero;
                goMasGozSol.SetActive(false);
                goMasGozSag.SetActive(false);
                Genel.ekranK_gecici[0, 0] = seviye;
                Genel.ekranK_gecici[0, 1] = top_sayisi;
                Genel.ekranK_gecici[0, 2] = (int)atis_mevkii.x;
                Genel.ekranK_gecici[0, 3] = superKullanimSay;
                EkranKayitYenile(false);

                superMaskotSay = 0;
            }

            // GeriAlButon sets ekranSilSayac to 10 and gerialSayac to 20. On step 10 ekranSilSayac
            // is 1 and gerialSayac is 11, so KayittanYükle loads the undo arrays and doubles the
            // count to 22. This block then drops it to 21, and after 20 more steps
            // EkranKayitYenile(true) commits the undo.
            if (ekranSilSayac > 0)
            {
                if (ekranSilSayac == 1) 
                    KayittanYükle();
                ekranSilSayac--;
            }

            if(gerialSayac > 1)
            {
                goPanelGeriAl.SetActive(true);
                gerialSayac--;
            }
            else 
            {
                if (gerialSayac == 1) 
                {
                    EkranKayitYenile(true);
                    gerialSayac = 0;
                }
                goPanelGeriAl.SetActive(false);
            }

            // Any box movement holds the commit countdown at 5 and hides undo. After movement
            // stops, the countdown reaches 1 on the fourth step and the temporary grid becomes the
            // current save.
            if(kutuHareketSayac > 0)
            {
                kutuHareketSayac--;
                ekranKayitYenileSayac = 5;
                goGeriAlBtn.SetActive(false);
            }
            else
            {
                if (ekranKayitYenileSayac > 1)
                    ekranKayitYenileSayac--;

                if (ekranKayitYenileSayac == 1) 
                {
                    // The shot-method choice is cleared once play is more than one level past the
                    // level this session started on.
                    if (seviye - playSeviyesi > 1 && Genel.atisYontemiSecildiMi)
                        Genel.atisYontemiSecildiMi = false;

                    EkranKayitYenile(false);
                    ekranKayitYenileSayac = 0;
                    // Undo is offered only if the undo copy has a level that is positive and lower
                    // than the current one, and at least 10 stones are held.
                    if (seviye > 1 && 
                            ((oyunCesit == 7 && Genel.gerialK7[0, 0] > 0 && Genel.gerialK7[0, 0] < seviye) 
                                || (oyunCesit == 9 && Genel.gerialK9[0, 0] > 0 && Genel.gerialK9[0, 0] < seviye) 
                                || (oyunCesit == 11 && Genel.gerialK11[0, 0] > 0 && Genel.gerialK11[0, 0] < seviye)) )
                    {
                        if (Genel.tas_sayisi >= 10)
                            goGeriAlBtn.SetActive(true);
                    }
                    
                    if (atis_yontemi == 0) 
                    {
                        goIbre.SetActive(true);
                        goIbreCizgi.SetActive(true);
                    }
                }
            }

            if (superMaskotSay == 0)
                goMasText.GetComponent<TextMesh>().text = top_sayisi.ToString();

            // The score shown is the number of levels completed, one less than seviye.
            txScore.GetComponent<TextMesh>().text = (seviye - 1).ToString();
            if (goMukemmel.activeSelf)
            {
                txBest.GetComponent<TextMesh>().text = "";
                txMukemmel.text = Genel.Diller[Genel.secDil][22] + " " + Genel.Diller[Genel.secDil][23];
            }
            else
            {
                txBest.GetComponent<TextMesh>().text = Genel.Diller[Genel.secDil][4] + " " + (oyunCesit == 11 ? Genel.rekor11.ToString() : ( oyunCesit == 9 ? Genel.rekor9.ToString() : Genel.rekor7.ToString()));
            }

            // The speed button shows only while balls move at normal speed, so it cannot be
            // pressed twice in one volley.
            if (Time.timeScale == 1 && (hareketli_topSay > 0 || hareketli_klonTopSay > 0))          
                goHizBtn.SetActive(true);            
            else
                goHizBtn.SetActive(false);

            if (atisAniMi)
            {
                goHat.SetActive(false);
                goMasText.GetComponent<TextMesh>().text = atilacak_top_sayisi.ToString();
                if (atilacak_top_sayisi > 0)
                {
                    goIbre.SetActive(false);
                    goIbreCizgi.SetActive(false);

                    // Balls leave one at a time with more than 0.06 s of fixed time between them.
                    // Each uses the same vector, 250 long, which TopOlustur multiplies by 250
                    // again.
                    if (atisFasila > 0.06f)
                    {
                        TopOlustur(new Vector2(-fXyon / olcek, -fYyon / olcek));
                        atilacak_top_sayisi--;
                        atisFasila = 0;
                    }
                }
                else {
                    // With every ball fired, the volley ends and the eyes hide, unless the super
                    // animation is running.
                    atisAniMi = false;
                    if (superMaskotSay == 0)
                    {
                        goMasGozSag.SetActive(false);
                        goMasGozSol.SetActive(false);
                    }
                }

            }
            else
            {
                if (superMaskotSay == 0)
                {
                    // Between volleys the mascot eases toward the launch point, and the number of
                    // balls still to fire follows the balls that have returned.
                    goMaskot.transform.position = Vector3.Lerp(goMaskot.transform.position, atis_mevkii, 0.08f);
                    goMasText.GetComponent<TextMesh>().text = (top_sayisi - hareketli_topSay).ToString();
                }

                atilacak_top_sayisi = top_sayisi - hareketli_topSay;
                

                // The row plan is built once, then placed one column per step below. The loop
                // keeps picking random columns still marked -1 and applies the case for the pick
                // number, so case k runs only when k is below oyunCesit: cases 0-6 for 7, 0-8 for
                // 9, 0-10 for 11.
                if (uret_sayac == oyunCesit + 2)
                {
                    iuret = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                    
                    int secilenSutunSay = 0;

                    // On levels 7, 13, 19 and so on, the column stored as oncekiBonusSutunu
                    // (counted from 1) is marked -2 and gets nothing.
                    if(seviye >= 6 && ((seviye%6) == 1) && oncekiBonusSutunu > 0)
                        iuret[oncekiBonusSutunu - 1] = -2;

                    while (secilenSutunSay < oyunCesit)
                    {
                        int sutun = Random.Range(0, oyunCesit);
                        if (iuret[sutun] == -1)
                        {

                            switch (secilenSutunSay)
                            {
                                case 0:
                                    // The first pick gets code 5, unless the level mod 5 is 0 or 2
                                    // and the ball count already reaches the level (level × 1.1
                                    // when secTop is 25).
                                    if (!((seviye % 5 == 0 || seviye % 5 == 2) && top_sayisi >= (Genel.secTop == 25? seviye * (1.1) : seviye)))
                                        iuret[sutun] = 5;
                                    break;

                                case 1:
                                    // On multiples of 6 with more than 1.5 × oyunCesit boxes, a
                                    // bonus code 6 or 10 is placed, and bonusSay prevents three of
                                    // the same in a row. From bonusSay 6, a second 6 sets it to
                                    // 106; a third roll of 6 then matches 106 % 100 and is swapped
                                    // to 10.
                                    if (seviye % 6 == 0 && kutuSay > oyunCesit*1.5)
                                    {
                                        int bns = Random.Range(1, 100) % 2 == 0 ? 6 : 10;
                                        if (bonusSay > 100)
                                        {
                                            if (bonusSay % 100 == bns)
                                            {
                                                if (bns == 6) bonusSay = 10;
                                                else bonusSay = 6;

                                                iuret[sutun] = bonusSay;
                                            }
                                            else
                                            {
                                                bonusSay = bns;
                                                iuret[sutun] = bns;
                                            }
                                        }
                                        else
                                        {
                                            if (bonusSay == bns) bonusSay += 100;
                                            else
                                                bonusSay = bns;

                                            iuret[sutun] = bns;
                                        }
                                    }
                                    else if ((seviye % 6) != 1 && seviye%10 != 1)
                                    {

                                        // Outside levels ending the 6 and 10 cycles, the second
                                        // pick becomes code 0 half the time, or always when boxes
                                        // are few, on multiples of 5, or with secTop 26.
                                        if (Random.Range(0, 100) < 50 || kutuSay <= oyunCesit || seviye % 5 == 0 || Genel.secTop == 26)
                                            iuret[sutun] = 0;
                                    }
                                    break;

                                case 2:
                                    // On levels that are 3 mod 6 with enough boxes, the third pick
                                    // is code 8 or 9, since Random.Range(0, 2) returns 0 or 1.
                                    // Otherwise the && binds before the final ||, so secTop 26
                                    // alone forces code 0.
                                    if (seviye % 6 == 3 && kutuSay > oyunCesit*1.5)
                                        iuret[sutun] = 8 + Random.Range(0, 2);
                                    else if ((Random.Range(0, 100) < 50 || kutuSay <= oyunCesit || seviye % 5 == 0) && kutuSay < oyunCesit*4 || Genel.secTop == 26)
                                        iuret[sutun] = 0;
                                    break;

                                case 3:
                                    // Code 7 is skipped on multiples of 3 and in a new game.
                                    // Otherwise it is forced on levels that are 1 mod 6, 1 mod 10,
                                    // or 8 mod 10 with secTop 23, or rolled at 25% plus (500 −
                                    // stones) / 10. With 200 stones that is a 55% chance, and it
                                    // is certain below 20 stones.
                                    if (seviye % 3 != 0 && !yeniOyunMu
                                        && ((seviye % 10 != 0
                                            && (Random.Range(0, 100) < 25 + (Genel.tas_sayisi < 500 ? (500 - Genel.tas_sayisi)/10 : 0) || Genel.tas_sayisi < 20))
                                            || (seviye % 6 == 1 || seviye % 10 == 1 || (seviye%10 == 8 && Genel.secTop == 23))))
                                        iuret[sutun] = 7;
                                    else if (Genel.secTop == 25 && top_sayisi < (seviye * 1.1 - 2) && seviye % 3 == 0)
                                        iuret[sutun] = 5;
                                    else if ((Random.Range(0, 100) < 20 + (seviye < 150 ? seviye / 3 : 50) && seviye >10 && kutuSay < oyunCesit * 4) || (Genel.secTop == 24 || Genel.secTop == 26))
                                        iuret[sutun] = 0;
                                    break;

                                case 4:
                                    // The fifth pick is 0, and 30% of the time it becomes 1 or 2
                                    // if the left neighbour is already 0, or 3 or 4 if the right
                                    // one is; when both are 0, the right-side check runs last and
                                    // wins.
                                    iuret[sutun] = 0;
                                    if (Random.Range(0, 100) < 30)
                                    {
                                        if (sutun > 0 && iuret[sutun - 1] == 0)
                                            iuret[sutun] = Random.Range(1, 3);
                                        if (sutun < oyunCesit - 1 && iuret[sutun + 1] == 0)
                                            iuret[sutun] = Random.Range(3, 5);
                                    }
                                    break;

                                case 5:
                                    iuret[sutun] = 0;
                                    // On levels that are 2 mod 4, the sixth pick gets 1 to 4 when
                                    // neither neighbour holds 0 to 4, and then the same left and
                                    // right rules as the fifth pick override it.
                                    if (seviye % 4 == 2)
                                    {
                                        if (!((sutun < oyunCesit - 1 && iuret[sutun + 1] >= 0 && iuret[sutun + 1] <= 4) || (sutun > 0 && iuret[sutun - 1] >= 0 && iuret[sutun - 1] <= 4)))
                                            iuret[sutun] = Random.Range(1, 5);

                                        if (sutun > 0 && iuret[sutun - 1] == 0)
                                            iuret[sutun] = Random.Range(1, 3);

                                        if (sutun < oyunCesit - 1 && iuret[sutun + 1] == 0)
                                            iuret[sutun] = Random.Range(3, 5);
                                    }
                                    break;

                                case 6:
                                    // The later picks fill columns with 0 or random codes 0 to 4,
                                    // mainly while the board holds few boxes (under oyunCesit × 4)
                                    // or on multiples of 5; secTop 24 or 26 forces some of them.
                                    if (kutuSay < oyunCesit*4 || seviye % 5 == 0)
                                        iuret[sutun] = 0;
                                    break;

                                case 7:
                                    if (((kutuSay <= oyunCesit*1.5 || Random.Range(0, 100) < oyunCesit*3 || seviye % 5 == 0) && seviye > 10 && kutuSay < oyunCesit*4) || Genel.secTop == 26)
                                        iuret[sutun] = Random.Range(0, 5);
                                    
                                    break;

                                case 8:
                                    if (((kutuSay <= oyunCesit * 1.5 || Random.Range(0, 100) < oyunCesit * 7 || seviye % 5 == 0) && seviye%10 != 1) || (Genel.secTop == 24 || Genel.secTop == 26))
                                        iuret[sutun] = 0;
                                    break;

                                case 9:
                                    if (kutuSay <= oyunCesit * 1.5 || Random.Range(0, 100) < oyunCesit * 5 || seviye % 5 == 0 || Genel.secTop == 26)
                                        iuret[sutun] = 0;
                                    break;

                                case 10:
                                    if (kutuSay <= oyunCesit * 3 || seviye % 5 == 0)
                                        iuret[sutun] = 0;
                                    break;
                            }                            
                            secilenSutunSay++;
                        }
                    }

                    // Starting the countdown at oyunCesit + 1 makes the spawn block below place
                    // column oyunCesit − 1 first and column 0 last.
                    uret_sayac = oyunCesit + 1;
                }

                if (uret_sayac > 1)
                {
                    // The x position is (uret_sayac − (oyunCesit − 1) / 2 − 2) × kutuKare. With n
                    // = 9 and a cell of 121, column c lands at (c − 4) × 121, from -484 to 484. y
                    // is 604 in a new game and 725 otherwise. Slots holding -1 or -2 spawn
                    // nothing.
                    if (uret_sayac <= (oyunCesit + 1) && iuret[(int)uret_sayac - 2] >= 0)
                        KutuOlustur(iuret[(int)uret_sayac - 2], new Vector2(- ((oyunCesit - 1) * 0.5f + 2) * kutuKare + uret_sayac * kutuKare, yeniOyunMu ? ((oyunCesit - 1) * 0.5f * kutuKare + 120) : ((oyunCesit - 1) * 0.5f + 1) * kutuKare + 120));
                    if (uret_sayac <= oyunCesit + 1)
                    {
                        uret_sayac--;
                        // After the decrement, the top cell of this column in the temporary grid
                        // is marked -1.
                        Genel.ekranK_gecici[(int)uret_sayac, oyunCesit] = -1;
                    }
                }
                else if (uret_sayac > 0)
                {
                    // Once the row is placed, the level rises and the header row of the temporary
                    // grid is written, except in a new game, which stays on level 1.
                    if (!yeniOyunMu)
                    {
                        seviye++;
                        Genel.ekranK_gecici[0, 0] = seviye;
                        Genel.ekranK_gecici[0, 1] = top_sayisi;
                        Genel.ekranK_gecici[0, 2] = (int)atis_mevkii.x;
                        Genel.ekranK_gecici[0, 3] = superKullanimSay;
                    }

                    // The record for the current grid width becomes the number of completed
                    // levels, seviye − 1, whenever that is higher.
                    if (oyunCesit == 7 && seviye - 1 > Genel.rekor7) {
                        Genel.rekor7 = seviye - 1;
                    }
                    if (oyunCesit == 9 && seviye - 1 > Genel.rekor9) {
                        Genel.rekor9 = seviye - 1;
                    }
                    if (oyunCesit == 11 && seviye - 1 > Genel.rekor11) {
                        Genel.rekor11 = seviye - 1;
                    }

                    PlayerPrefs.SetInt("bblmxx", 0);

                    Genel.Kaydet(false);
                    uret_sayac = 0;
                }
            }
        }
        if (oyun_durumu == 2)
        {
            // The panel blocks input, so the armed shot is cleared and a release on the panel
            // fires nothing.
            goPanelPause.SetActive(true);
            oyunDokunmaMi = false;

            // While the reward screen counts, the panel shows the reward objects with a light tint
            // and the particles. When the count drops below 2, PlayButon returns to play and the
            // count is zeroed.
            if (odulEkranSay > 0)
            {
                goPauseNesneler.SetActive(false);
                goOdulNesneler.SetActive(true);
                goPanelPause.GetComponent<Image>().color = new Color32(200, 200, 200, 100);

                if (psOdul.isStopped)
                    psOdul.Play();

                if (odulEkranSay < 2)
                {
                    PlayButon();
                    odulEkranSay = 0;
                }
            }
            else
            {
                // A plain pause shows the pause objects, with the continue-shot object only while
                // balls are in flight, on a dark tint, and stops the reward particles.
                goPauseNesneler.SetActive(true);
                goAtisDevam.SetActive(hareketli_topSay + hareketli_klonTopSay > 0);
                goOdulNesneler.SetActive(false);
                goPanelPause.GetComponent<Image>().color = new Color32(40, 20, 40, 200);
                if (psOdul.isPlaying)
                    psOdul.Stop();
            }
        }
        else
        {
            goPanelPause.SetActive(false);
        }

        if (oyun_durumu == 3) // oyunBitti
        {
            // The panel's own active flag makes the payout run once per game over; later steps
            // only refresh the points label.
            if (!goPanelOyunBitti.activeSelf)
            {
                
                tmxTPSay.text = "+" + (seviye - 1);
                // The stone reward uses integer division: (seviye + 4) / 10, so seviye 26 gives 3
                // and seviye 5 gives 0.
                Genel.tas_sayisi += (seviye + 4) / 10;
                Genel.DiziReset(oyunCesit == 11? 110: ( oyunCesit == 9? 90 : 70));

                Genel.tpSay = seviye-1;
                // The points are added to toplam_puan only around the Kaydet(true) call and then
                // taken off again, so the in-memory total is unchanged while tpSay keeps the
                // pending amount that blocks PlayButon and MenuButon.
                Genel.toplam_puan += Genel.tpSay;
                Genel.Kaydet(true);
                Genel.toplam_puan -= Genel.tpSay;

                if (Genel.sesAcikMi)
                    Genel.sesOyunBitti.Play();

                if (Genel.titresimAcikMi)
                    Titresim.Vibrate(750L);

                saykil = 0;
                txObScore.text = (seviye - 1).ToString();
                txObBest.text = (oyunCesit == 11 ? Genel.rekor11.ToString() : (oyunCesit == 9 ? Genel.rekor9.ToString() : Genel.rekor7.ToString()));
                txmHediyeTas.text = ((seviye + 4) / 10).ToString();

                oyunDokunmaMi = false;
                yeniOyunMu = true;
                ikazMi = false;
                goPanelOyunBitti.SetActive(true);
            }
            else
            {
                if (Genel.tpSay > 0)
                    tmxTPSay.text = "+" + Genel.tpSay;
                else
                    tmxTPSay.text = string.Empty;
            }
        }
        else
        {
            goPanelOyunBitti.SetActive(false);
        }
    }

    public void HizButon()
    {
        if (Genel.sesAcikMi)
            Genel.sesPuan.Play();
        if (Genel.titresimAcikMi)
            Titresim.Vibrate(30L);

        // The speed-up lasts until FixedUpdate sees no moving balls, or until the next release,
        // which resets the scale to 1.
        Time.timeScale = 1.6f;
    }
    public void SuperButon()
    {
        oyunDokunmaMi = false;
        Genel.Dugme();
        // Super works only while idle with the warning showing, and costs 50 + 25 per earlier use.
        // With two earlier uses it costs 100 stones and sets the animation state to 5.
        if (Genel.tas_sayisi >= (50 + (superKullanimSay * 25)) && islemYokMu && hareketli_klonTopSay == 0 && hareketli_topSay == 0 && !atisAniMi && ikazMi)
        {
            superMaskotSay = 5;
            Genel.tas_sayisi -= 50 + (superKullanimSay * 25);
            superKullanimSay++;
            PlayerPrefs.SetInt("bblmsprel", 1);
            Genel.Kaydet(false);
        }

    }
    public void PauseButon()
    {
        // Pausing is allowed only during play while islemYokMu holds.
        if (oyun_durumu == 1 && islemYokMu)
        {
            Genel.Dugme();

            oyun_durumu = 2;
        }
    }
    public void PlayButon()
    {
        Genel.Dugme();
        // From pause, play resumes and the reward particles stop. From game over, a new game
        // starts only after tpSay has been brought down to 0 or below.
        if (oyun_durumu == 2)
        {
            psOdul.Stop();
            oyun_durumu = 1;
        }

        if (oyun_durumu == 3 && Genel.tpSay <= 0)
        {
            YeniOyun();
        }
    }
    public void MenuButon()
    {
        // Leaving is blocked while game-over points are still pending in tpSay.
        if (Genel.tpSay <= 0)
        {
            Genel.Dugme();
            AnaMenu();
        }

    }

    public static void AnaMenu()
    {
        // Leaving while balls are moving costs 10 stones, clamped at 0, and the in-progress key is
        // reset.
        if ((hareketli_topSay + hareketli_klonTopSay) > 0)
        {
            Genel.tas_sayisi -= 10;
            PlayerPrefs.SetInt("bblmxx", 0);
            if (Genel.tas_sayisi < 0)
                Genel.tas_sayisi = 0;
        }

        if (Genel.tas_sayisi < 0)
            Genel.tas_sayisi = 0;

        Genel.Kaydet(false);

        // The interstitial ad call runs only after at least 10 levels this session and only when
        // leaving from the pause state.
        if ((seviye - playSeviyesi) >= 10 && oyun_durumu == 2)
            AdmobReklam.GecisReklamGoster(false);

        // State 4 stops the play, pause and game-over blocks in FixedUpdate before the scene
        // reload, and time scale returns to 1.
        oyun_durumu = 4;
        Time.timeScale = 1;

        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }

    public void KutuOlustur(int cesit, Vector2 mevki)
    {
        // cesit indexes prefKutular directly, so a negative or out-of-range code fails before the
        // scale checks below.
        GameObject go = Instantiate(prefKutular[cesit]);
        go.transform.position = mevki;
        // Scales use integer division by the grid width: with 9, codes 0-4 get 73, codes 5, 6 and
        // 8-10 get 62, and code 7 gets 58.
        if(cesit >= 0 && cesit <= 4)
            go.transform.localScale = new Vector3(665 / oyunCesit, 665 / oyunCesit, 665 / oyunCesit);
        if (cesit >= 5 && cesit != 7 && cesit <= 10)
            go.transform.localScale = new Vector3(560 / oyunCesit, 560 / oyunCesit, 560 / oyunCesit);
        if (cesit == 7)
            go.transform.localScale = new Vector3(525 / oyunCesit, 525 / oyunCesit, 525 / oyunCesit);

    }

    public void TopOlustur(Vector2 yon)
    {
        goTop = Instantiate(pTop);

        // Without a chosen ball skin, the plain ball prefab becomes the skin, so the sprite copy
        // below always has a source.
        if (Genel.pTopSekil == null)
        {
            Genel.pTopSekil = pTop;
        }
                        
        goTop.GetComponent<SpriteRenderer>().sprite = (Genel.pTopSekil.GetComponent<SpriteRenderer>().sprite);

        goTop.transform.position = new Vector3(goMaskot.transform.position.x, goMaskot.transform.position.y, 0);
        // The volley vector is 250 long, so every ball gets the same force magnitude, 62500,
        // whatever the drag length.
        goTop.GetComponent<Rigidbody2D>().AddForce(yon * 250f);
        // The scale shrinks with grid width: 14 / oyunCesit times the skin's scale, so 2× for 7
        // and about 1.27× for 11.
        goTop.transform.localScale = 7 * Genel.pTopSekil.transform.localScale * 2 / oyunCesit;
        // Each ball counts itself as moving; aiming stays locked until this count is back to zero.
        hareketli_topSay++;
    }

    void YeniOyun()
    {
        top_sayisi = 1;
        atilacak_top_sayisi = 1;
        hareketli_topSay = hareketli_klonTopSay = kutuHareketSayac = 0;
        seviye = playSeviyesi = 1;
        kutuSay = 0;
        superKullanimSay = 0; 
        // The cell size is recomputed for the current grid width; see kutuKare for the values.
        kutuKare = 1092 / oyunCesit;
        yeniOyunMu = true; 
        Time.timeScale = 1;
        atis_mevkii = new Vector2(0, -510);
        atisAniMi = false;

        goGeriAlBtn.SetActive(false);
        // Setting the counter to oyunCesit + 2 makes the next play step build the first row.
        // yeniOyunMu keeps that row lower, keeps the level at 1 and blocks code 7.
        uret_sayac = oyunCesit + 2;

        Genel.DiziReset(oyunCesit == 11 ? 110 : (oyunCesit == 9 ? 90 : 70));
        oyun_durumu = 1;
        if (Genel.atisYontemiSecildiMi)
            yardimAnim.SetInteger("anim_no", atis_yontemi);
    }

    private void EkranKayitYenile(bool gerialMi)
    {
        // Each pass over the arrays covers a fixed 12×12 block, so every grid array must be at
        // least that size, and it clears the warning flag.
        ikazMi = false;
        for (int i = 0; i < 12; i++)
        {
            for(int j = 0; j < 12; j++)
            {
                // Undo copies the undo grid into the current one and wipes the undo grid to -1.
                // Header cell [0, 3] is overwritten with superKullanimSay, so undo never refunds
                // super uses. The temporary grid is cleared.
                if (gerialMi) {

                    if (oyunCesit == 7)
                    {
                        Genel.ekranK7[i, j] = Genel.gerialK7[i, j];
                        Genel.gerialK7[i, j] = -1;

                        if (i == 0 && j == 3)
                            Genel.ekranK7[0, 3] = superKullanimSay;
                    }
                    if (oyunCesit == 9)
                    {
                        Genel.ekranK9[i, j] = Genel.gerialK9[i, j];
                        Genel.gerialK9[i, j] = -1;

                        if (i == 0 && j == 3)
                            Genel.ekranK9[0, 3] = superKullanimSay;
                    }
                    if (oyunCesit == 11)
                    {
                        Genel.ekranK11[i, j] = Genel.gerialK11[i, j];
                        Genel.gerialK11[i, j] = -1;

                        if (i == 0 && j == 3)
                            Genel.ekranK11[0, 3] = superKullanimSay;
                    }
                    Genel.ekranK_gecici[i, j] = -1;
                }   
                else
                {
                    // A commit shifts the current grid into the undo slot, moves the temporary
                    // grid into the current one, and clears the temporary grid, so one earlier
                    // board is always kept for undo.
                    if (oyunCesit == 7)
                    {

                        Genel.gerialK7[i, j] = Genel.ekranK7[i, j];
                        Genel.ekranK7[i, j] = Genel.ekranK_gecici[i, j];

                        if (i == 0 && j == 3)
                            Genel.ekranK7[0, 3] = superKullanimSay;
                    }
                    if (oyunCesit == 9)
                    {
                        Genel.gerialK9[i, j] = Genel.ekranK9[i, j];
                        Genel.ekranK9[i, j] = Genel.ekranK_gecici[i, j];

                        if (i == 0 && j == 3)
                            Genel.ekranK9[0, 3] = superKullanimSay;
                    }
                    if (oyunCesit == 11)
                    {
                        Genel.gerialK11[i, j] = Genel.ekranK11[i, j];
                        Genel.ekranK11[i, j] = Genel.ekranK_gecici[i, j];

                        if (i == 0 && j == 3)
                            Genel.ekranK11[0, 3] = superKullanimSay;
                    }
                    
                    Genel.ekranK_gecici[i, j] = -1;
                }
            }
        }
        Genel.Kaydet(true);
    }

    private void KayittanYükle()
    {
        // The box count restarts at 0 and the loops below skip row and column 0, which hold the
        // header, walking cells 1 to 11.
        kutuSay = 0;
        for (int i = 1; i < 12; i++)
        {
            for (int j = 1; j < 12; j++)
            {
                // gerialSayac above 0 means an undo is in progress, so boxes come from the undo
                // grid; otherwise they come from the current save.
                if (gerialSayac > 0)
                {
                    // A cell's value modulo 100 is its prefab code, so 107 spawns code 7. With n =
                    // 9 and a cell of 121, cell (i, j) lands at x = (i − 5) × 121 and y = (j − 5)
                    // × 121 + 120.
                    if (oyunCesit == 7 && Genel.gerialK7[i, j] > 0)
                        KutuOlustur(Genel.gerialK7[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                    if (oyunCesit == 9 && Genel.gerialK9[i, j] > 0)
                        KutuOlustur(Genel.gerialK9[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                    if (oyunCesit == 11 && Genel.gerialK11[i, j] > 0)
                        KutuOlustur(Genel.gerialK11[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                }
                else
                {
                    if (oyunCesit == 7 && Genel.ekranK7[i, j] > 0)
                        KutuOlustur(Genel.ekranK7[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                    if (oyunCesit == 9 && Genel.ekranK9[i, j] > 0)
                        KutuOlustur(Genel.ekranK9[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                    if (oyunCesit == 11 && Genel.ekranK11[i, j] > 0)
                        KutuOlustur(Genel.ekranK11[i, j] % 100, new Vector2(i * kutuKare - kutuKare * (((oyunCesit - 1) / 2) + 1), j * kutuKare + 120 - kutuKare * (((oyunCesit - 1) / 2) + 1)));
                }
            }
        }

        // An undo restores level, ball count and launch x from the undo header but keeps the
        // current super-use count in the current header.
        if(gerialSayac > 0) {
            if (oyunCesit == 7)
            {
                seviye = Genel.gerialK7[0, 0];
                top_sayisi = Genel.gerialK7[0, 1];
                atis_mevkii = new Vector2(Genel.gerialK7[0, 2], -510);
                Genel.ekranK7[0, 3] = superKullanimSay;
            }
            if (oyunCesit == 9)
            {
                seviye = Genel.gerialK9[0, 0];
                top_sayisi = Genel.gerialK9[0, 1];
                atis_mevkii = new Vector2(Genel.gerialK9[0, 2], -510);
                Genel.ekranK9[0, 3] = superKullanimSay;
            }
            if (oyunCesit == 11)
            {
                seviye = Genel.gerialK11[0, 0];
                top_sayisi = Genel.gerialK11[0, 1];
                atis_mevkii = new Vector2(Genel.gerialK11[0, 2], -510);
                Genel.ekranK11[0, 3] = superKullanimSay;
            }
        } 
        else
        {
            // A normal load also resets the session's starting level, the balls to fire and the
            // super-use count from the saved header, and offers undo under the same conditions as
            // after a commit.
            if (oyunCesit == 7)
            {
                seviye = Genel.ekranK7[0, 0];

                playSeviyesi = seviye;

                top_sayisi = Genel.ekranK7[0, 1];

                atilacak_top_sayisi = top_sayisi;

                atis_mevkii = new Vector2(Genel.ekranK7[0, 2], -510);

                superKullanimSay = Genel.ekranK7[0, 3];

                if (seviye > 1 && Genel.gerialK7[0, 0] > 0 && Genel.gerialK7[0, 0] < seviye && Genel.tas_sayisi >= 10)
                    goGeriAlBtn.SetActive(true);
            }
            if (oyunCesit == 9)
            {
                seviye = Genel.ekranK9[0, 0];

                playSeviyesi = seviye;

                top_sayisi = Genel.ekranK9[0, 1];

                atilacak_top_sayisi = top_sayisi;

                atis_mevkii = new Vector2(Genel.ekranK9[0, 2], -510);

                superKullanimSay = Genel.ekranK9[0, 3];

                if (seviye > 1 && Genel.gerialK9[0, 0] > 0 && Genel.gerialK9[0, 0] < seviye && Genel.tas_sayisi >= 10)
                    goGeriAlBtn.SetActive(true);
            }
            if (oyunCesit == 11)
            {
                seviye = Genel.ekranK11[0, 0];

                playSeviyesi = seviye;

                top_sayisi = Genel.ekranK11[0, 1];

                atilacak_top_sayisi = top_sayisi;

                atis_mevkii = new Vector2(Genel.ekranK11[0, 2], -510);

                superKullanimSay = Genel.ekranK11[0, 3];

                if (seviye > 1 && Genel.gerialK11[0, 0] > 0 && Genel.gerialK11[0, 0] < seviye && Genel.tas_sayisi >= 10)
                    goGeriAlBtn.SetActive(true);
            }
        }
        atilacak_top_sayisi = top_sayisi;

        // Doubling the counters keeps them running: an undo in progress lasts about twice as long
        // again before FixedUpdate commits it.
        kayitliEkranYukleSayac *= 2;
        gerialSayac *= 2;
    }

    public void GeriAlButon()
    {
        Genel.Dugme();
        oyunDokunmaMi = false;

        // Undo costs 10 stones and is refused during the super animation or any other action.
        if(Genel.tas_sayisi >= 10 && superMaskotSay == 0 && islemYokMu)
        {
            goGeriAlBtn.SetActive(false);
            // When idle, the undo grid is scheduled for loading. Mid-volley, the current save is
            // reloaded, which drops the shot in progress.
            if (hareketli_topSay == 0 && hareketli_klonTopSay == 0 && !atisAniMi)
                gerialSayac = 20;
            else
                kayitliEkranYukleSayac = 20;

            atisAniMi = false;
            goMasGozSag.SetActive(false);
            goMasGozSol.SetActive(false);
            goHat.SetActive(false);
            goPanelGeriAl.SetActive(true);
            // After 10 fixed steps ekranSilSayac reaches 1, and FixedUpdate calls KayittanYükle.
            ekranSilSayac = 10;

            if (atis_yontemi == 0)
            {
                goIbre.SetActive(true);
                goIbreCizgi.SetActive(true);
            }

            Genel.tas_sayisi -= 10;
            PlayerPrefs.SetInt("bblmxx", 0);
            Genel.Kaydet(false);
        }
    }

    public void OyunAcilis()
    {
        // A stored level of 1 or less for the current grid starts a fresh game; otherwise the
        // saved board is scheduled to reload.
        Genel.KayitAc(true);
        
        if ((oyunCesit == 7 && Genel.ekranK7[0, 0] <= 1) || (oyunCesit == 9 && Genel.ekranK9[0, 0] <= 1) || (oyunCesit == 11 && Genel.ekranK11[0, 0] <= 1))
            YeniOyun();
        else
        {
            goGeriAlBtn.SetActive(false);
            goMasGozSag.SetActive(false);
            goMasGozSol.SetActive(false);
            goHat.SetActive(false);
            goPanelGeriAl.SetActive(true);
            if (atis_yontemi == 0)
            {
                goIbre.SetActive(true);
                goIbreCizgi.SetActive(true);
            }

            Time.timeScale = 1;
            atisAniMi = false;
            hareketli_topSay = hareketli_klonTopSay = 0;
            // Only the level is taken from the header here. KayittanYükle reads the rest once
            // ekranSilSayac counts down from 10, and uret_sayac 0 keeps a new row from being built
            // before that.
            seviye = oyunCesit == 11 ? Genel.ekranK11[0,0] : (oyunCesit == 9 ? Genel.ekranK9[0, 0] : Genel.ekranK7[0, 0]);
            kutuSay = 0;
            kutuKare = 1092 / oyunCesit;
            uret_sayac = 0;
            yeniOyunMu = false; 
            ekranSilSayac = 10;
            kayitliEkranYukleSayac = 20;

            oyun_durumu = 1;
        }
        ikazMi = false;
        oyunBaslangiciMi = false;
        txBoyut.text = oyunCesit + "x";
    }
}
