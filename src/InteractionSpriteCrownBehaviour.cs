/*
 * Clicking this sprite gives the player the crown, removes the scene crown and turns on the
 * reflection ray.
 */
using UnityEngine;

public class InteractionSpriteCrownBehaviour : MonoBehaviour {
    [SerializeField]
    PlayerInteractionManager playerInteractionManager;
    [SerializeField]
    GameObject puzzleCrown;
    [SerializeField]
    GameObject reflectionRay;

    /// <summary>
    /// OnMouseDown fires only while this object has an enabled collider.
    /// </summary>
    private void OnMouseDown()
    {
        playerInteractionManager.PickUpCrown();
        Destroy(puzzleCrown);
        reflectionRay.SetActive(true);
    }
}
