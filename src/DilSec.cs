/*
 * Language picker buttons where each button's GameObject name maps to one language index from 0 to
 * 11, held in Genel.secDil. Start gives every button a purple tint and highlights the one whose
 * index matches the current choice. DilSecButon sets that index and stores it in PlayerPrefs under
 * "bblmdil". It then loads scene 0 when Genel.dillerMi is true, or scene 3 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DilSec : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Image>().color = new Color32(160, 80, 160, 220);
        // The names and indices here must match the chain in DilSecButon. For example, "turkce"
        // with secDil 1 gets the reddish highlight, and every other button keeps the purple tint
        // set above.
        if ((gameObject.name == "ingilizce" && Genel.secDil == 0) || (gameObject.name == "turkce" && Genel.secDil == 1) || (gameObject.name == "almanca" && Genel.secDil == 2) || (gameObject.name == "fransizca" && Genel.secDil == 3)
            || (gameObject.name == "italyanca" && Genel.secDil == 4) || (gameObject.name == "ispanyolca" && Genel.secDil == 5) || (gameObject.name == "endenozyaca" && Genel.secDil == 6) || (gameObject.name == "macarca" && Genel.secDil == 7)
            || (gameObject.name == "filipince" && Genel.secDil == 8) || (gameObject.name == "portekizce" && Genel.secDil == 9) || (gameObject.name == "bosnakca" && Genel.secDil == 10) || (gameObject.name == "afrikanca" && Genel.secDil == 11))
        {
            gameObject.GetComponent<Image>().color = new Color32(255, 100, 100, 220);
        }

    }

    public void DilSecButon()
    {
        Genel.Dugme();

        // A name that is not in the chain leaves secDil unchanged, but the value is still saved
        // and a scene is still loaded.
        if (gameObject.name == "ingilizce")
        {
            Genel.secDil = 0;
        }
        else if (gameObject.name == "turkce")
        {
            Genel.secDil = 1;
        }
        else if (gameObject.name == "almanca")
        {
            Genel.secDil = 2;
        }
        else if (gameObject.name == "fransizca")
        {
            Genel.secDil = 3;
        }
        else if (gameObject.name == "italyanca")
        {
            Genel.secDil = 4;
        }
        else if (gameObject.name == "ispanyolca")
        {
            Genel.secDil = 5;
        }
        else if (gameObject.name == "endenozyaca")
        {
            Genel.secDil = 6;
        }
        else if (gameObject.name == "macarca")
        {
            Genel.secDil = 7;
        }
        else if (gameObject.name == "filipince")
        {
            Genel.secDil = 8;
        }
        else if (gameObject.name == "portekizce")
        {
            Genel.secDil = 9;
        }
        else if (gameObject.name == "bosnakca")
        {
            Genel.secDil = 10;
        }
        else if (gameObject.name == "afrikanca")
        {
            Genel.secDil = 11;
        }
        PlayerPrefs.SetInt("bblmdil", Genel.secDil);
        if (Genel.dillerMi)
        {
            SceneManager.LoadScene(0);
        }
        else
        {
            SceneManager.LoadScene(3);
        }
    }

}
