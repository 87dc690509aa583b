/*
 * Animates an object in place each physics step with looping effects picked by yontem, where each
 * digit of a two-digit value selects one, so 13 runs both scale and bob. Start snapshots the
 * starting scale, position and colour, and FixedUpdate rebuilds scale, alpha and height from that
 * snapshot and a triangle wave. The two rotation effects add to the current angle instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class Hareket : MonoBehaviour
{
    //Yöntem 1:büyü+küçül 2:Solma+belirme 3: Yukarı+Aşağı
    //4: Ters Dön+Dön 5: Dön Dön
    public int yontem;
    /// <summary>
    /// Animation time. It grows at hiz per second for yontem exactly 1, 2 or 3 and for superEl, and
    /// at 1 per second otherwise, including any two-digit code.
    /// </summary>
    private float sayHrket;
    private Vector2 ilkOlcek;
    private Vector2 ilkMevki;
    private Color32 ilkRenk;
    public float hiz = 0.6f;
    void Start()
    {
        ilkOlcek = transform.localScale;
        ilkMevki = transform.localPosition;
        // The colour is taken from a SpriteRenderer, else a UI Text, else a TextMesh. With none of
        // these, ilkRenk keeps its default value.
        if (transform.GetComponent<SpriteRenderer>() == null)
        {
            if (transform.GetComponent<Text>() != null)
            {
                ilkRenk = transform.GetComponent<Text>().color;
            }

            else
            {
                if (transform.GetComponent<TextMesh>() != null)
                {
                    ilkRenk = transform.GetComponent<TextMesh>().color;
                }
            }
        }
        else
        {
            ilkRenk = transform.GetComponent<SpriteRenderer>().color;
        }
    }
    
    void FixedUpdate()
    {
        //El
        if (gameObject.name == "superEl")
        {
            // The hand shows only in state 1, only while the bblmsprel preference is 0, and only
            // for its first 9 seconds of state-1 time, since the counter grows at hiz per second
            // here.
            gameObject.GetComponent<SpriteRenderer>().enabled = Oyun.oyun_durumu == 1 && sayHrket / hiz < 9 && PlayerPrefs.GetInt("bblmsprel",0) == 0;
            if (Oyun.oyun_durumu == 1)
            {
                sayHrket += Time.deltaTime * hiz;
            }
        }
        else
        {
            //diğerleri hız 1
            sayHrket += Time.deltaTime * (yontem == 1 || yontem == 2 || yontem == 3 ? hiz : 1);
        }
        //---------
        //Üçgen Büyü Küçül
        float sayHrketGecici = sayHrket % 4 <= 2 ? sayHrket % 4 : 4 - sayHrket % 4;
        // The wave rises from 0 to 2 and back every 4 units: a counter of 3 gives 4 - 3 = 1. Scale
        // therefore swings between 0.88 and 1.02 of the original.
        if ((yontem % 10 == 1) || (yontem / 10 == 1))
        { transform.localScale = new Vector2(ilkOlcek.x * 0.88f + sayHrketGecici * ilkOlcek.x * 0.07f
                                        , ilkOlcek.y * 0.88f + sayHrketGecici * ilkOlcek.y * 0.07f
                                        );
        }
        //---------
        //Üçgen Solma Belirme
        if ((yontem % 10 == 2) || (yontem / 10 == 2))
        {
            if (transform.GetComponent<SpriteRenderer>() == null)
            {
                if (transform.GetComponent<Text>() != null)
                {
                    // Alpha drops by a third of its start value per wave unit, so 255 falls to 255
                    // - 2*85 = 85 at the peak.
                    transform.GetComponent<Text>().color = new Color32(ilkRenk.r, ilkRenk.g, ilkRenk.b
                        , (byte)(ilkRenk.a - sayHrketGecici * (ilkRenk.a / 3)));
                }
                else
                {
                    transform.GetComponent<TextMesh>().color = new Color32(ilkRenk.r, ilkRenk.g, ilkRenk.b
                        , (byte)(ilkRenk.a - sayHrketGecici * (ilkRenk.a / 3)));
                }
            }
            else
            {
                transform.GetComponent<SpriteRenderer>().color = new Color32(ilkRenk.r, ilkRenk.g, ilkRenk.b
                        , (byte)(ilkRenk.a - sayHrketGecici * (ilkRenk.a / 3)));
            }
        }
        //---------
        //Üçgen Aşağı Yukarı
        if ((yontem % 10 == 3) || (yontem / 10 == 3))
        {
            // The object bobs between 0.7*hiz below and 0.7*hiz above its start height.
            transform.localPosition = new Vector2(ilkMevki.x, ilkMevki.y - (hiz * 0.7f) + sayHrketGecici * hiz * 0.7f);
        }
        //---------
        //Kare dönüp ters dön
        if ((yontem % 10 == 4) || (yontem / 10 == 4))
        {
            // Turns hiz/6 degrees per step one way for hiz counter units, then back. Outside
            // superEl the counter grows at 1 per second here, so each swing lasts hiz seconds.
            transform.Rotate(0, 0, sayHrket % (hiz * 2) < hiz ? hiz / 6 : -hiz / 6);
        }
        //---------
        //Kare dön
        if ((yontem % 10 == 5) || (yontem / 10 == 5))
        {
            transform.Rotate(0, 0, hiz);
        }
        //---------
    }
}
