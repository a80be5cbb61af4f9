/*
 * Clicking this sprite gives the player the torch, then destroys the scene torch and this sprite's
 * parent object.
 */
using UnityEngine;

public class InteractionSpriteTorchBehaviour : MonoBehaviour {
    [SerializeField]
    PlayerInteractionManager playerInteractionManager;
    [SerializeField]
    GameObject puzzleTorch;

    private void OnMouseDown()
    {
        playerInteractionManager.PickUpTorch();
        Destroy(puzzleTorch);
        Destroy(transform.parent.gameObject);
    }
}
