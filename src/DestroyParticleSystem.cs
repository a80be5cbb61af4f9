/*
 * Turns the effect to match the player's side, then destroys it after one second.
 */
using UnityEngine;
public class DestroyParticleSystem : MonoBehaviour
{
    public void Awake()
    {
        if(!PlayerController.playerRightSide)
        {
            transform.Rotate(new Vector3(0, 0, -150));
        }
        Destroy(gameObject, 1);
    }
}
