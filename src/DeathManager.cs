/*
 * On death, swaps the player for a ragdoll at the same position and hides the player, then counts
 * down two seconds of frame time and reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathManager : MonoBehaviour {
    [SerializeField]
    GameObject playerRagdoll;
    [SerializeField]
    GameObject player;
    bool isDead;
    float reloadTime = 2.0f;

    public void OnDeath()
    {
        Vector3 pos = player.transform.position;
        Instantiate(playerRagdoll, pos, Quaternion.identity);
        // Setting the flag is what starts the per-frame countdown in Update.
        isDead = true;
        player.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        if (isDead)
        {
            WaitAndReloadLevel();
        }
	}

    void WaitAndReloadLevel()
    {
        reloadTime -= Time.deltaTime;

        // For example, at 60 fps about 120 frames pass before the scene reloads.
        if(reloadTime < 0.0f)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
