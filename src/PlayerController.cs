using UnityEngine;

public class PlayerController : MonoBehaviour
{
    // True while the player faces right, which it does at the start.
    public static bool playerRightSide = true;
}
