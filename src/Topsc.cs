using UnityEngine;

/// <summary>
/// Per physics step, keeps the ball's speed within limits, freezes it on pause, and destroys it
/// when it stops moving.
/// </summary>
public class Topsc : MonoBehaviour
{

    int kenarCarpSayi = 0, imhasayac = 0;


    Rigidbody2D rRigidbody;
    Transform tTransform;

    Vector3 sonmevki = Vector3.zero;
    Vector2 pauseSonHiz = Vector2.zero;


    // Use this for initialization
    void Awake()
    {

        rRigidbody = this.gameObject.GetComponent<Rigidbody2D>();
        tTransform = this.transform;


    }

    void FixedUpdate()
    {
        if (Oyun.oyun_durumu == 1) //pause değilse
        {
            // Restores the velocity saved at pause. Zero means nothing was saved.
            if (pauseSonHiz != Vector2.zero) //devam edince son hızı bozma
            {
                rRigidbody.velocity = pauseSonHiz;
                pauseSonHiz = Vector2.zero;
            }



            // The checks and speed limits below all read this start-of-step copy, not the velocity
            // just assigned; only the y boost keeps an x just boosted.
            Vector2 topHizVec = rRigidbody.velocity; //topun vektörü



            //x deki ve y deki hız birbirine eşit çıkmaması için

            if (Oyun.kutuSay == 0) //tüm ekran temizlendiyse sekişler gevşesin.
                rRigidbody.velocity = new Vector2(topHizVec.x * 0.9f, topHizVec.y * 1.1f);
            else
            {
                // A component at or below 15 becomes (v+1)*2. For example, 5 becomes 12 and -3
                // becomes -4.
                if (Mathf.Abs(topHizVec.x) <= 15)
                    rRigidbody.velocity = new Vector2((topHizVec.x + 1) * 2, topHizVec.y);
                if (Mathf.Abs(topHizVec.y) <= 15)
                    rRigidbody.velocity = new Vector2(rRigidbody.velocity.x, (topHizVec.y + 1) * 2);
            }



            // Keeps speed near 1400–1500, scaled by timeScale. Below that range it grows 5% per
            // step, and above it shrinks 5%.
            if (Mathf.Sqrt(Mathf.Pow(Mathf.Abs(topHizVec.x), 2) + Mathf.Pow(Mathf.Abs(topHizVec.y), 2)) < 1400 * Time.timeScale)
            {
                rRigidbody.velocity *= 1.05f;
            }
            if (Mathf.Sqrt(Mathf.Pow(Mathf.Abs(topHizVec.x), 2) + Mathf.Pow(Mathf.Abs(topHizVec.y), 2)) > 1500 * Time.timeScale)
            {
                rRigidbody.velocity *= 0.95f;
            }

            if (tTransform.position != sonmevki)
            { //son konumu değişiyorsa
                sonmevki = tTransform.position;
                imhasayac = 0;
            }
            else //değişmiyorsa sayacı arttır 
            {
                // After 16 consecutive steps at the same position, the ball is destroyed as stuck.
                imhasayac++;
            }

            if (imhasayac > 15 || Oyun.ekranSilSayac > 2) //belli bir sayaç olmuşsa yani topun hareketi yoksa yok et
                Destroy(this.gameObject);

        }
        else if (rRigidbody.velocity != Vector2.zero)//pause oldu ise olduğu anki hızı son hız olarak kaydet ve durdur
        {
            // Runs once per pause, because the zeroed velocity skips this branch on later steps.
            pauseSonHiz = rRigidbody.velocity;
            rRigidbody.velocity = Vector2.zero;
        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "kenar")
        {
            kenarCarpSayi++; // Aşırı sayıda kenara çarparsa kırmak için
            // From the 16th side hit on, each side hit pushes down harder. For example, the 20th
            // hit adds -4000 in y.
            if (kenarCarpSayi > 15)
                rRigidbody.AddForce(new Vector2(0, kenarCarpSayi * -200));

        }

        if (col.collider.tag == "altkenar")
        {
            Destroy(this.gameObject);
        }
    }

    void OnDestroy()
    {
        // Counters change only while playing. A ball destroyed during pause leaves them unchanged.
        if (Oyun.oyun_durumu == 1)
        {
            // Clone balls are recognised only by this exact color. Changing their tint elsewhere
            // would make them count as normal balls.
            if (this.gameObject.GetComponent<SpriteRenderer>().color == new Color32(100, 250, 150, 240))
                Oyun.hareketli_klonTopSay--;
            else
                Oyun.hareketli_topSay--;




            pauseSonHiz = Vector2.zero; //topun aşağı dökülmesi halinde pauseda son hızı kaydetmesin

            if (Oyun.hareketli_topSay == 0 && Oyun.hareketli_klonTopSay == 0 && Oyun.uret_sayac == 0 && Oyun.ekranSilSayac == 0) //sayaçlar sıfır ise yani tüm tolar yok olduysa		  
            {
                // Needs at least (oyunCesit-1)*2 bricks cleared since the shot. For example,
                // the 7x7 board (oyunCesit 7) needs 12.
                if (Oyun.atisOncKutuSay - Oyun.kutuSay >= (Oyun.oyunCesit - 1) * 2) //eğer atıştan sonra yok olan tuğlalar oyun çeşidine bakılarak atıştan +-2 kadar sayı kadar değilse yani oyun çesidine bakılarak 3 tuğla gidecekse 4,5 veya 6 olabilir hepsi gitmemiş sayılmalı
                {
                    Time.timeScale = 1; //Hız oyun çesidine göre bozulmuş olabilir ödül ekranına geçmeden önce üstüne basılmaması için 1 yapılacak.


                    Oyun.odulEkranSay = 250;
                    Genel.tas_sayisi += 10;
                    Genel.Kaydet(false);
                }
                Oyun.uret_sayac = Oyun.oyunCesit + 2; //tüm topslar düştüyse her zaman önce bunlar ile birlikte topları olmayabilir.
            }

            //slotlardan düşüyorken sürekli geri mevkiye atmak yerine düştüği slottan geri uret
            if (tTransform.position.y < -500)
            {
                // The next shot starts from the x where the ball fell, clamped to [-477, 477].
                Oyun.atis_mevkii.x = tTransform.position.x;
                if (tTransform.position.x < -477)
                    Oyun.atis_mevkii.x = -477;
                if (tTransform.position.x > 477)
                    Oyun.atis_mevkii.x = 477;
            }
        }
    }
}
