/*
 * Turns on the carried torch or crown on the player when it is picked up. Picking up the torch
 * also sets a flag on the player's DivinestLightManager.
 */
using UnityEngine;

public class PlayerInteractionManager : MonoBehaviour {
    [SerializeField]
    GameObject player;
    [SerializeField]
    GameObject playerTorch;
    [SerializeField]
    GameObject playerReflectiveCrown;

    public void PickUpTorch()
    {
        playerTorch.SetActive(true);
        player.GetComponent<DivinestLightManager>().playerHasTorch = true;
    }

    public void PickUpCrown()
    {
        playerReflectiveCrown.SetActive(true);
    }
}
