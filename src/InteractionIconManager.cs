/*
 * Shows an interaction prompt while the player is inside this object's 2D trigger. Entering or
 * leaving the trigger toggles a flag and the icon's collider. On each Update while in range, the
 * icon fades in as the player nears, and a pulse coroutine restarts as soon as the previous one
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractionIconManager : MonoBehaviour {
    public SpriteRenderer interactionSprite;
    public SpriteRenderer movingCircle;
    GameObject player;
    bool playerInRange = false;
    bool circleScaling = false;
    private Color transparentColor = new Color(255, 255, 255, 0);
    private Color opaqueColor = new Color(255, 255, 255, 1);
    float iconTransparency;
    // Use this for initialization
    void Start () {
        // The player is looked up by tag once; Update relies on it whenever playerInRange is true.
        player = GameObject.FindGameObjectWithTag("Player");
        interactionSprite.color = transparentColor;
        movingCircle.color = transparentColor;
        // Mouse events on the icon need an enabled collider, so clicks register only while the
        // player is in range.
        interactionSprite.gameObject.GetComponent<Collider2D>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (playerInRange)
        {
            movingCircle.color = opaqueColor;
            // circleScaling keeps a second pulse from starting while one runs, so pulses play back
            // to back.
            if (!circleScaling) StartCoroutine(ScaleCircleOverTime(1));
            // Alpha ramps over the 5 units left of this object: the player at x-5 gives 0, at
            // x-2.5 gives 0.5, and at or past x gives 1.
            iconTransparency = Mathf.InverseLerp(transform.position.x - 5, transform.position.x, player.transform.position.x);
            interactionSprite.color = Color.Lerp(transparentColor, opaqueColor, iconTransparency);
        }
	}

    IEnumerator ScaleCircleOverTime(float time)
    {
        Vector3 originalScale = new Vector3(0.2f, 0.2f, 0);
        Vector3 destinationScale = new Vector3(3, 3, 3);

        float currentTime = 0.0f;
        circleScaling = true;
        
        do
        {
            // With time 1, at 0.5 s the scale is (1.6, 1.6, 1.5).
            movingCircle.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            // Update resets the color to opaque each frame before the coroutine resumes, so alpha
            // is about 1 minus the elapsed fraction.
            movingCircle.color = Color.Lerp(movingCircle.color, transparentColor, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);
        circleScaling = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            playerInRange = true;
            interactionSprite.gameObject.GetComponent<Collider2D>().enabled = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Leaving clears the flag and disables the icon's collider; both colors keep their
            // last values.
            playerInRange = false;
            interactionSprite.gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }
}
