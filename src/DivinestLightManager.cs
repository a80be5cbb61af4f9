/*
 * Holds two flags about the player: torch held, game started.
 */
using UnityEngine;

public class DivinestLightManager : MonoBehaviour
{
    public bool playerHasTorch;
    public bool gameHasStarted;
}
