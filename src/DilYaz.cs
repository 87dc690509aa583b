using UnityEngine;
using UnityEngine.UI;

public class DilYaz : MonoBehaviour
{
    public int kelimeNo;

    // Start is called before the first frame update
    void Start()
    {
        // txDilUst shows the language three ahead and txDilAlt the next one. For example, secDil
        // 10 on txDilUst gives 13, which becomes 1.
        int dilNo = Genel.secDil;
        if (gameObject.name == "txDilUst")
        {
            dilNo += 3;
        }

        if (gameObject.name == "txDilAlt")
        {
            dilNo++;
        }

        if (dilNo > 11)
        {
            dilNo = dilNo - 12;
        }
        if (gameObject.activeSelf)
        {
            if (gameObject.GetComponent<Text>() != null)
            {
                // kelimeNo picks the word inside the chosen language's row.
                gameObject.GetComponent<Text>().text = Genel.Diller[dilNo][kelimeNo];
            }
        }
    }


}
