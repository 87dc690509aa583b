/*
 * Runs one grid cell of a brick game: numbered boxes (kutu0 to kutu4) lose life on ball, lightning
 * or mascot hits, and bonuses add, clone or scatter balls, fire line effects or count stones.
 * Start finds the cell's column and row and takes its life either fresh from the level, with
 * random large or doubled boxes, or from the undo or saved grids. FixedUpdate slides objects one
 * row down per level, recolours boxes by life, and once movement settles writes can*100+cins into
 * Genel.ekranK_gecici. State is shared through statics of Oyun and Genel.
 */
using UnityEngine;
public class Hedef : MonoBehaviour
{
    /// <summary>
    /// Boxes hold their remaining hits here. Bonuses start at 99 and are set to 77 once used, which
    /// keeps them out of the grid record and gets them destroyed at the next row shift.
    /// </summary>
    private int can;
    //Kutu renk 01234, topbonus 5, sacintibonus 6, tasbonus 7, yataybonus 8, dikeybonus 9
    //klonbonus 10
    private int cins;
    public TextMesh yazi;
    /// <summary>
    /// What this holds depends on the tag. For boxes, its sprite fades along with the box. For most
    /// bonuses, it is what gets instantiated on a hit. The stone bonus destroys it.
    /// </summary>
    public GameObject goGo;
    private Color32 cRenk;
    /// <summary>
    /// The target row. It starts at the spawn row and drops by one per level, and the object glides
    /// toward that row's y.
    /// </summary>
    private int yeniYsatir;
    private int iSutun, iSatir;
    /// <summary>
    /// Sound cooldown. A bonus sets it to 5 when its hit sound plays, and it counts down each step,
    /// so repeat hits within 5 steps stay silent.
    /// </summary>
    private int bekleSay;
    /// <summary>
    /// The level at which this object last moved. A larger Oyun.seviye means a new row has arrived.
    /// </summary>
    private int kutuSeviyeMevkii;
    /// <summary>
    /// Set when the object has moved, or while superMaskotSay is above 2. It means the grid cell
    /// must be rewritten once movement stops.
    /// </summary>
    private bool geciciKaydaAktarMi;
    private Transform tTransform;
    void Awake()
    {
        //Cache initialization
        tTransform = transform;
    }

    void Start()
    {
        // The position is shifted by half the grid plus one cell, then divided by kutuKare and
        // truncated. On a 7-wide grid the shift is (7-1)/2+1 = 4 cells, so with a kutuKare of 80,
        // x = -160 gives (-160 + 320) / 80 = column 2. The row uses the same shift minus 120.
        iSutun = (int)((tTransform.position.x + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare)) / Oyun.kutuKare);
        iSatir = (int)((tTransform.position.y + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120)) / Oyun.kutuKare);

        //Hedefi Oluştur, büyük kutu oluşumları
        if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
        {
            cRenk = GetComponent<SpriteRenderer>().color;
            // Counted before the restore branches; a restored cell with can <= 0 takes it back
            // when it is destroyed below.
            Oyun.kutuSay++;

            // When all three counters are zero this is a fresh spawn. Otherwise the life is
            // restored from a stored grid.
            if (Oyun.ekranSilSayac == 0 && Oyun.gerialSayac == 0 && Oyun.kayitliEkranYukleSayac == 0)
            {
                //Seviye sınır
                if (Oyun.seviye == 0)
                {
                    Oyun.seviye = 1;
                }
                can = Oyun.seviye;
                //--------------------
                //Nadiren büyük kutu oluşumu
                bool buyukKutuOlustuMu = false;
                // A large box can roll only if the previous fresh box did not, only after the
                // first oyunCesit levels, and only on levels ending in 4, 5 or 6.
                if (!Oyun.buyukKutuMu && Oyun.seviye > Oyun.oyunCesit && (Oyun.seviye % 10 > 3) && (Oyun.seviye % 10 < 7))
                {
                    // The threshold is the level capped at 300, plus 300 on levels ending in 5
                    // (150 otherwise), plus 300 or 100 for balls 26 and 24. Level 45 with another
                    // ball gives 45 + 300 = 345, a 346 in 3000 chance, about 11.5%.
                    if (Random.Range(0, 3000) <= ((Oyun.seviye < 300) ? Oyun.seviye : 300) + (((Oyun.seviye % 10) == 5) ? 300 : 150) + ((Genel.secTop == 26) ? 300 : Genel.secTop == 24 ? 100 : 0))
                    {
                        // The int upper bound is exclusive, so level 45 gets 45 + 22..44, which is
                        // 67 to 89 lives.
                        can = Oyun.seviye + Random.Range(Oyun.seviye / 2, Oyun.seviye);
                        buyukKutuOlustuMu = true;
                        Oyun.buyukKutuMu = true;
                    }
                }
                if (!buyukKutuOlustuMu)
                {
                    // Reset only when this block did not roll large, so only the block right after a
                    // large one is kept from rolling large.
                    Oyun.buyukKutuMu = false;
                }
                
                //Nadiren belli seviyelerde x2 kutu oluşumu
                if (Oyun.seviye % 10 == 0)
                {
                    // On levels ending in 0, the doubling chance is 35% plus a quarter of the
                    // level, reaching 100% at the cap; level 40 gives 45%. Ball 26 always doubles.
                    if (Random.Range(0, 100) < 35 + ((Oyun.seviye / 4 < 65) ? Oyun.seviye / 4 : 65) || Genel.secTop == 26)
                    {
                        can = Oyun.seviye * 2;
                    }
                }

                //--------------------
            }
            else if (Oyun.gerialSayac > 0)
            {
                // Stored cells hold can*100 + cins, so integer division by 100 gives back the
                // life: 1203 restores 12.
                if (Oyun.oyunCesit == 7)
                {
                    can = Genel.gerialK7[iSutun, iSatir] / 100;
                }
                if (Oyun.oyunCesit == 9)
                {
                    can = Genel.gerialK9[iSutun, iSatir] / 100;
                }
                if (Oyun.oyunCesit == 11)
                {
                    can = Genel.gerialK11[iSutun, iSatir] / 100;
                }
            }
            else
            {
                if (Oyun.oyunCesit == 7)
                {
                    can = Genel.ekranK7[iSutun, iSatir] / 100;
                }
                if (Oyun.oyunCesit == 9)
                {
                    can = Genel.ekranK9[iSutun, iSatir] / 100;
                }
                if (Oyun.oyunCesit == 11)
                {
                    can = Genel.ekranK11[iSutun, iSatir] / 100;
                }
                //Yanlışlıkla sıfırlanan kutulari sil
                if (can <= 0)
                {
                    Oyun.kutuSay--;
                    Destroy(gameObject);
                }
            }
        }
        else
        {
            // Non-box objects start at 99. The value 77 later marks a used bonus.
            can = 99;
        }
        //----------------------
        //Aktara Aktara Kaydet
        if (tag == "topbonus" || tag == "tasbonus" || tag == "sacintibonus" || tag == "klonbonus" || tag == "yataybonus" || tag == "dikeybonus"
            || tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
        {
            // Records the spawn level and row. FixedUpdate compares against these to detect new
            // rows.
            kutuSeviyeMevkii = Oyun.seviye;
            yeniYsatir = iSatir;
            if (tag == "sacintibonus" || tag == "klonbonus")
            {
                Oyun.oncekiBonusSutunu = iSutun;
            }
        }
        //-------------------
        //Kutu cins renk atamaları
        if (tag == "kutu0")
        {
            cins = 0;
        }
        else if (tag == "kutu1")
        {
            cins = 1;
        }
        else if (tag == "kutu2")
        {
            cins = 2;
        }
        else if (tag == "kutu3")
        {
            cins = 3;
        }
        else if (tag == "kutu4")
        {
            cins = 4;
        }
        else if (tag == "topbonus")
        {
            cins = 5;
        }
        else if (tag == "sacintibonus")
        {
            cins = 6;
        }
        else if (tag == "tasbonus")
        {
            cins = 7;
        }
        else if (tag == "yataybonus")
        {
            cins = 8;
        }
        else if (tag == "dikeybonus")
        {
            cins = 9;
        }
        else if (tag == "klonbonus")
        {
            cins = 10;
        }
    }

    void FixedUpdate()
    {
        //Kritik Deleme
        if (Oyun.oyun_durumu == 1)
        {
            //Hakkı Geçen Bonusları Sil
            if (tTransform.position.y <= -450)
            {
                // Bonuses are removed at y -450 and boxes lower, at -550. A box that still has
                // life passes -400 first, and that sets state 3 below.
                if (tag == "topbonus" || tag == "sacintibonus" || tag == "klonbonus" || tag == "tasbonus" || tag == "yataybonus" || tag == "dikeybonus")
                {
                    Destroy(gameObject);
                }
            }
            //Kutuları Sil
            if (tTransform.position.y <= -550)
            {
                if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
                {
                    Destroy(gameObject);
                }
            }
            //---------------------
            // Bekle sayacı
            if (tag == "yataybonus" || tag == "dikeybonus" || tag == "sacintibonus" || tag == "klonbonus"
                || tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
            {
                if (bekleSay > 0)
                {
                    bekleSay--;
                }
            }

            //--------------------
            //Normal kutular
            if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
            {
                //3. Süper maskot çarpış
                if (Oyun.superMaskotSay == 3 && yeniYsatir == 1 && can > 0)
                {
                    // With superMaskotSay at 3, every live box in row 1 breaks at once, with the
                    // same effects as a normal break.
                    can = 0;
                    GetComponent<ParticleSystem>().Play();
                    Destroy(GetComponent<Collider2D>());
                    if (Genel.sesAcikMi)
                    {
                        // Break sounds rotate through three sources using the shared sesPatlaSira
                        // counter.
                        Genel.sesPatla[Oyun.sesPatlaSira % 3].Play();
                        Oyun.sesPatlaSira++;
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(60);
                    }
                    Oyun.ikazMi = false;
                }
                //-------------
                if (can > 0)
                {
                    // Sets the warning flag once a live box sinks to the low rows. On a 7-wide
                    // grid the limit is 120 - 3*kutuKare.
                    if (tTransform.position.y <= ((120) - (((Oyun.oyunCesit - 1) / 2) * Oyun.kutuKare)))
                    {
                        Oyun.ikazMi = true;
                    }
                    // The colour step is (can - 1) divided by 1 + (2*seviye - 1)/40. Level 30
                    // gives 1 + 59/40 = 2, so a 13-life box has r = 6. When 2*seviye is a multiple
                    // of 40 and uret_sayac is positive, the minus one is dropped, so at level 20
                    // the divisor is 2 instead of 1.
                    int r = (can - 1) / (1 + ((Oyun.seviye * 2 - (((Oyun.seviye * 2) % 40 == 0) && (Oyun.uret_sayac > 0) ? 0 : 1)) / 40));
                    if (r <= 6)
                    {
                        // r from 0 to 6 runs cyan to green, 7 to 15 green to yellow, 16 to 29
                        // yellow to red, and 30 to 40 red to purple. r = 40 gives 68, 0, 187, the
                        // same colour as the fixed band above 40. All bands use alpha 160.
                        cRenk = new Color32(0, 255, (byte)(255 - r * 42), 160);
                    }
                    //Yeşil-Sarı
                    else if (r <= 15)
                    {
                        cRenk = new Color32((byte)((r - 6) * 28), 255, 0, 160);
                    }
                    //Sarı-Kırmızı
                    else if (r <= 29)
                    {
                        cRenk = new Color32(255, (byte)(255 - (r - 15) * 18) , 0, 160);
                    }
                    //Kırmızı-Siyah
                    else if (r <= 40)
                    {
                        cRenk = new Color32((byte)(255 - (r - 29) * 17), 0, (byte)((r - 29) * 17), 160);
                    }
                    //default-Full(Siyah-Mor)
                    else
                    { cRenk = new Color32(68, 0, 187, 160); }
                    yazi.text = can.ToString();

                    //Güzel renk geçişi
                    if (GetComponent<SpriteRenderer>().color != cRenk)
                    {
                        // The colour moves 20% of the remaining way toward the target each step.
                        GetComponent<SpriteRenderer>().color = Color32.Lerp(GetComponent<SpriteRenderer>().color, cRenk, 0.2f);
                    }
                    //can çok büyükse yazı küçülsün
                    if (can > 99)
                    {
                        // The font is 55 up to 99 lives, 44 from 100 to 999, and 33 above 999,
                        // because the later check overrides the earlier one.
                        yazi.fontSize = 44;
                    }
                    else
                    {
                        yazi.fontSize = 55;
                    }
                    if (can > 999)
                    {
                        yazi.fontSize = 33;
                    }
                    if (tTransform.position.y <= -400)
                    {
                        Oyun.oyun_durumu = 3;
                    }
                }
                else
                {
                    // The text is cleared after the first pass, so kutuSay drops only once per
                    // dead box.
                    if (yazi.text != string.Empty)
                    {
                        Oyun.kutuSay--;
                        Debug.Log("KutuSay: " + Oyun.kutuSay);
                    }
                    // A dead box stays in the scene invisible, with both sprites at alpha 0, until
                    // a later row shift destroys it.
                    GetComponent<SpriteRenderer>().color = new Color32(cRenk.r, cRenk.g, cRenk.b, 0);
                    goGo.GetComponent<SpriteRenderer>().color = new Color32(cRenk.r, cRenk.g, cRenk.b, 0);
                    yazi.text = string.Empty;
                }
                //------------
            }
            //----------------------

            //---------------------
            //Topbonus Dönerek
            if (tag == "topbonus")
            {
                // Spins the ball bonus 2 degrees per step. The clone bonus turns the other way,
                // slightly faster.
                tTransform.Rotate(0, 0, 2);
            }
            //---------------------
            //Klonbonus Dönerek
            if (tag == "klonbonus")
            {
                tTransform.Rotate(0, 0, -2.2f);
            }
            //--------------------
            //Kritik sirada kayit yap
            if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4" || tag == "topbonus" || tag == "sacintibonus" 
                || tag == "klonbonus" || tag == "tasbonus" || tag == "yataybonus" || tag == "dikeybonus")
            {
                if (Oyun.superMaskotSay > 2)
                {
                    // This flag stays set while superMaskotSay is above 2. The write below waits
                    // until the count is 0 or 2.
                    geciciKaydaAktarMi = true;
                }
                //Eğer Yeni Sıraya Geçildiyse
                if (kutuSeviyeMevkii < Oyun.seviye && Oyun.kayitliEkranYukleSayac == 0 && Oyun.gerialSayac == 0)
                {
                    // A level rise means a new row has arrived. The target row drops by one, and
                    // the code below turns that into a one-cell slide down; dead boxes and used
                    // bonuses are removed instead of moving. This is skipped while an undo or a
                    // saved screen is loading.
                    yeniYsatir--;
                    kutuSeviyeMevkii = Oyun.seviye;
                    //Hakkı geçen kutuları sil
                    if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
                    {
                        if (can <= 0)
                        {
                            Destroy(gameObject);
                        }
                    }
                    //Hakkı geçen kutuları sil
                    if (tag == "sacintibonus" || tag == "klonbonus" || tag == "tasbonus" || tag == "yataybonus" || tag == "dikeybonus")
                    {
                        if (can == 77)
                        {
                            Destroy(gameObject);
                        }
                    }
                    //------------------
                }
                //Yukarı Çıkma Animasyonu
                if ((yeniYsatir * Oyun.kutuKare - ((((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120))) != tTransform.position.y)
                {
                    // Each step while moving, the cell 5 units below the current position is
                    // marked -1 in the temporary grid.
                    Genel.ekranK_gecici[(int)((tTransform.position.x + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare)) / Oyun.kutuKare),
                         (int)((tTransform.position.y - 5 + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120)) / Oyun.kutuKare)]
                         = -1;
                    // The object covers 8% of the remaining distance each step and snaps into
                    // place within 3 units. Each step still moving raises kutuHareketSayac, and
                    // the write below waits for that to reach 0 or less.
                    tTransform.position = Vector2.Lerp(tTransform.position, new Vector2(tTransform.position.x,
                                            yeniYsatir * Oyun.kutuKare - (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120)), 0.08f);
                    if (Mathf.Abs(tTransform.position.y - (yeniYsatir * Oyun.kutuKare - (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120))) < 3)
                    {
                        tTransform.position = new Vector2(tTransform.position.x, yeniYsatir * Oyun.kutuKare - (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120));
                    }
                    else
                    {
                        Oyun.kutuHareketSayac++;
                    }
                    geciciKaydaAktarMi = true;
                }
                else
                {
                    //Hazır olanları ekran kaydına aktar
                    if (geciciKaydaAktarMi && Oyun.kutuHareketSayac <= 0)
                    {
                        //2.Süper maskot
                        if (Oyun.superMaskotSay == 2 || Oyun.superMaskotSay == 0)
                        {
                            // Only live boxes and unused bonuses are written, packed as can*100 +
                            // cins: a 12-life kutu3 stores 1203.
                            if (
                                ((tag == "sacintibonus" || tag == "klonbonus" || tag == "tasbonus" || tag == "yataybonus" || tag == "dikeybonus" || tag == "topbonus")
                                && can != 77)
                                ||
                                ((tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4") && can > 0))
                            {
                                Genel.ekranK_gecici[(int)((tTransform.position.x + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare)) / Oyun.kutuKare), (int)((tTransform.position.y + (((Oyun.oyunCesit - 1) / 2 + 1) * Oyun.kutuKare - 120)) / Oyun.kutuKare)] = can * 100 + cins;
                            }
                            // The flag is cleared even when nothing was written, so a dead box or
                            // used bonus leaves its cell as it was.
                            geciciKaydaAktarMi = false;
                        }
                    }
                    //--------
                    if (Oyun.kutuHareketSayac > 3)
                    {
                        Oyun.kutuHareketSayac = 3;
                    }
                    //--------
                }
                //-------------
                // Büyü
                if (tag == "sacintibonus" || tag == "klonbonus" || tag == "yataybonus" || tag == "dikeybonus")
                {
                    // Bonuses grow toward 560/oyunCesit at 35% per step. With integer division
                    // that is 80, 62 or 50 for 7, 9 or 11. A hit shrinks them to 455/oyunCesit, so
                    // each hit shows as a pulse.
                    if (tTransform.localScale.x < 560 / Oyun.oyunCesit)
                    {
                        tTransform.localScale = Vector3.Lerp(tTransform.localScale, new Vector3(560 / Oyun.oyunCesit, 560 / Oyun.oyunCesit, 70f), 0.35f);
                    }
                }
                // Small
                if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
                {
                    // Box numbers ease back to 0.1 scale after the 0.13 pop set on each hit.
                    if (yazi.transform.localScale.x > 0.1f)
                    {
                        yazi.transform.localScale = Vector3.Lerp(yazi.transform.localScale, new Vector3(0.1f, 0.1f, 1), 0.25f);
                    }
                }
                //-----------
            }
        }
        //Deneme hatalı süper etkileri
        if (Oyun.oyun_durumu == 3 || Oyun.oyun_durumu == 4 || Oyun.ekranSilSayac > 2)
        {
            // In states 3 and 4, or once ekranSilSayac passes 2, every object with a game tag
            // removes itself.
            if (tag == "topbonus" || tag == "tasbonus" || tag == "sacintibonus" || tag == "klonbonus" || tag == "yataybonus" || tag == "dikeybonus"
                || tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
            {
                Destroy(gameObject);
            }
        }
        //--------------------
    }
    //Topla Çarpışma
    void OnCollisionEnter2D(Collision2D col)
    {
        //Temas kutu
        if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
        {
            if (col.collider.tag == "toptag")
            {
                // A ball hit pops the number to 0.13 and shows the box at full alpha until its
                // colour eases back, then takes one life.
                yazi.transform.localScale = new Vector3(0.13f, 0.13f, 1);
                GetComponent<SpriteRenderer>().color = new Color32(cRenk.r, cRenk.g, cRenk.b, 255);
                can--; //Olmadıysa 1 Canı Eksilt
                if (can < 1)
                {
                    GetComponent<ParticleSystem>().Play();
                    // Removing the collider on death stops further hits while the particles play.
                    Destroy(GetComponent<Collider2D>());
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesPatla[Oyun.sesPatlaSira % 3].Play();
                        Oyun.sesPatlaSira++;
                    }
                    Oyun.ikazMi = false;
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(60);
                    }
                }
                else if (Oyun.kutuSesFasila == 0)
                {
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesKutu.Play();
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(15);
                    }
                    // The hit sound plays only while the shared kutuSesFasila is 0, and playing it
                    // sets the value to 2.
                    Oyun.kutuSesFasila = 2;
                }
                

            }
        }
        //--------
        //Temas topbonus
        if (tag == "topbonus" && (col.collider.tag == "toptag"))
        {
            // The ball bonus spawns goGo as a new yellow ball using the current ball sprite,
            // moving opposite to the hitting ball. It adds one to both ball counters, then removes
            // itself.
            GameObject newObject = Instantiate(goGo);
            if (Genel.sesAcikMi)
            {
                Genel.sesTop.Play();
            }
            if (Genel.titresimAcikMi)
            {
                Titresim.Vibrate(60);
            }
            newObject.transform.position = tTransform.position;
            newObject.GetComponent<SpriteRenderer>().sprite = Genel.pTopSekil.GetComponent<SpriteRenderer>().sprite;
            // The scale is 7*s/oyunCesit*2 of the template: 2s on a 7-wide grid and about 1.27s on
            // an 11-wide one.
            newObject.transform.localScale = new Vector3(7 * Genel.pTopSekil.transform.localScale.x / Oyun.oyunCesit * 2
                                        , 7 * Genel.pTopSekil.transform.localScale.y / Oyun.oyunCesit * 2
                                                    , Genel.pTopSekil.transform.localScale.z);
            newObject.GetComponent<Rigidbody2D>().velocity = -col.collider.GetComponent<Rigidbody2D>().velocity;
            newObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 240);
            Oyun.hareketli_topSay++;
            Oyun.top_sayisi++;
            Destroy(gameObject);
        }

        //---------
    }
    //Temas, triggerdan dolayı bunlara bakmaya gerkmedi
    void OnTriggerEnter2D(Collider2D col)
    {
        //Kutu simşek, süper maskot + simsek
        if (tag == "kutu0" || tag == "kutu1" || tag == "kutu2" || tag == "kutu3" || tag == "kutu4")
        {
            // && binds tighter than ||, so this means lightning, or the mascot while
            // superMaskotSay is 3.
            if (col.tag == "simsek" || Oyun.superMaskotSay == 3 && col.tag == "maskot")
            {
                yazi.transform.localScale = new Vector3(0.13f, 0.13f, 1);
                // Trigger hits flash the box white. A mascot hit then forces the life to 0 after
                // the decrement.
                GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                can--; //Olmadıysa 1 Canı Eksilt
                //Maskot çarpması silme
                if (Oyun.superMaskotSay == 3 && col.tag == "maskot")
                {
                    can = 0;
                }
                if (can < 1)
                {
                    GetComponent<ParticleSystem>().Play();
                    Destroy(GetComponent<Collider2D>());//Ölünce CanEkranı sil
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesPatla[Oyun.sesPatlaSira % 3].Play();
                        Oyun.sesPatlaSira++;
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(60);
                    }
                }
                else if (Oyun.kutuSesFasila == 0)
                {
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesKutu.Play();
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(15);
                    }
                    Oyun.kutuSesFasila = 2;
                }
                
            }
        }
        //--------------
        //Tüm bonuslar
        if (col.tag == "toptag" || Oyun.superMaskotSay == 3 && col.tag == "maskot")
        {
            //yatay bonus
            if (tag == "yataybonus" || tag == "dikeybonus")
            {
                // Line bonuses are marked used and shrunk for the pulse. The sound waits on
                // bekleSay, but goGo is spawned on every hit, turned 90 degrees for the vertical
                // kind.
                can = 77;
                tTransform.localScale = new Vector3(455 / Oyun.oyunCesit, 455 / Oyun.oyunCesit, 70f);
                if (bekleSay == 0)
                {
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesYD.Play();
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(15);
                    }
                    bekleSay = 5;
                }
                ///------
                GameObject newObject = Instantiate(goGo);
                newObject.transform.position = tTransform.position;
                if (tag == "dikeybonus")
                {
                    newObject.transform.eulerAngles = new Vector3(0, 0, 90);
                }

            // A super mascot destroys the bonus at once instead of leaving it for the next row
            // shift.
            if (Oyun.superMaskotSay == 3 && col.tag == "maskot")
                {
                    Destroy(gameObject);
                }

            }
        }
        //Tas bonus
        if (tag == "tasbonus")
        {
            if (col.tag == "toptag" || Oyun.superMaskotSay == 3 && col.tag == "maskot")
            {

                if (Genel.sesAcikMi)
                {
                    Genel.sesTas.Play();
                }
                if (Genel.titresimAcikMi)
                {
                    Titresim.Vibrate(60);
                }
                // The stone bonus fires once, since its collider is removed. It counts a stone,
                // calls Genel.Kaydet(false), hides its sprite and is marked 77.
                Destroy(goGo);
                GetComponent<ParticleSystem>().Play();
                Genel.tas_sayisi++;
                Genel.Kaydet(false); //Fazladanlık
                GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 0);
                Destroy(GetComponent<Collider2D>());
                can = 77;
            }
        }
        //Temas, Klon bonuslar Sacintibonuslar
        if (col.tag == "toptag")
        {
            // Balls with the exact clone colour set below are ignored. A clone is made only while
            // there are fewer clones than top_sayisi.
            if (tag == "klonbonus" && col.GetComponent<SpriteRenderer>().color != new Color32(100, 250, 150, 240))
            {
                can = 77;
                tTransform.localScale = new Vector3(455 / Oyun.oyunCesit, 455 / Oyun.oyunCesit, 70f);
                if (bekleSay == 0)
                {
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesKlon.Play();
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(15);
                    }
                    bekleSay = 5;
                }
                ///----------
                if (Oyun.hareketli_klonTopSay < Oyun.top_sayisi)
                {
                    GameObject newObject = Instantiate(goGo);
                    newObject.transform.position = col.transform.position;
                    newObject.transform.localScale = col.transform.localScale;
                    newObject.GetComponent<SpriteRenderer>().sprite = Genel.pTopSekil.GetComponent<SpriteRenderer>().sprite;
                    // The clone's y speed is made positive, and its x is mirrored if the ball was
                    // rising: a ball at (3, -5) gives (3, 5), and one at (3, 5) gives (-3, 5).
                    newObject.GetComponent<Rigidbody2D>().velocity = new Vector2(
                        col.GetComponent<Rigidbody2D>().velocity.y > 0 ? col.GetComponent<Rigidbody2D>().velocity.x * -1 : col.GetComponent<Rigidbody2D>().velocity.x,
                        col.GetComponent<Rigidbody2D>().velocity.y < 0 ? col.GetComponent<Rigidbody2D>().velocity.y * -1 : col.GetComponent<Rigidbody2D>().velocity.y);
                    newObject.GetComponent<SpriteRenderer>().color = new Color32(100, 250, 150, 240);
                    Oyun.hareketli_klonTopSay++;
                }
            }
            //Sacintibonus
            if (tag == "sacintibonus")
            {
                if (bekleSay == 0)
                {
                    if (Genel.sesAcikMi)
                    {
                        Genel.sesSacinti.Play();
                    }
                    if (Genel.titresimAcikMi)
                    {
                        Titresim.Vibrate(15);
                    }
                    bekleSay = 5;
                }
                //--------------
                col.transform.position = tTransform.position;
                // The scatter bonus moves the ball to its centre, stops it, and relaunches it
                // upward with a force of 45000 plus a random sideways force between -1.9 and 2
                // times that.
                col.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                col.GetComponent<Rigidbody2D>().AddForce(new Vector2(45000f * Random.Range(-1.9f, 2), 45000f));
                can = 77;
                transform.localScale = new Vector3(455 / Oyun.oyunCesit, 455 / Oyun.oyunCesit, 70f);
            }
        }

        //Süper Maskot ile

            if (Oyun.superMaskotSay == 3 && col.tag == "maskot")
        {
            // The super mascot removes the clone, scatter and ball bonuses, and a ball bonus adds
            // one ball to top_sayisi.
            if (tag == "klonbonus" || tag == "sacintibonus" || tag == "topbonus")
            {
                if (tag == "topbonus")
                {
                    Oyun.top_sayisi++;
                }
                Destroy(gameObject);
            }
        }
     }

}
