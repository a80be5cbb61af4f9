/*
 * Two separate actions on the player object: point the main camera's CameraFollow at it and switch
 * that on, and deactivate each start element.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    [SerializeField] GameObject[] startElements;

    public void AttachCameraToPlayer()
    {
        CameraFollow cameraFollow = Camera.main.GetComponent<CameraFollow>();
        cameraFollow.player = gameObject;
        cameraFollow.target = transform;
        cameraFollow.enabled = true;
    }

    public void DisableStartElements()
    {
        foreach (GameObject startElement in startElements)
        {
            startElement.SetActive(false);
        }
    }
}
