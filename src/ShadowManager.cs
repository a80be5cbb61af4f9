/*
 * Plays the ShadowFadeOut animation on the fog each time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class ShadowManager : MonoBehaviour {

    public GameObject shadowFog;

    void OnTriggerEnter2D(Collider2D col)
    {
       if(col.gameObject.tag == "Player")
        {
           shadowFog.GetComponent<Animation>().Play("ShadowFadeOut");
        }

    }
}
