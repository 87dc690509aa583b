/*
 * Stretches the sprite wider on each physics step, flips it on the second step and destroys it on
 * the third.
 */
using UnityEngine;

public class Simsek : MonoBehaviour {

    int imhaSay=0;



	void FixedUpdate () {
        imhaSay++;

        gameObject.transform.localScale = new Vector3(200 + (imhaSay * 15), 120, 70);

        if(imhaSay>1)
            gameObject.GetComponent<SpriteRenderer>().flipX=true;

        if (imhaSay>2)
        Destroy(this.gameObject);



    }
}
