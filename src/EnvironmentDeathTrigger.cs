/*
 * Calls the assigned DeathManager's OnDeath whenever a collider tagged Player enters this 2D
 * trigger.
 */
using UnityEngine;

public class EnvironmentDeathTrigger : MonoBehaviour {
    [SerializeField]
    DeathManager deathManager;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            deathManager.OnDeath();  
        }
    }
}
