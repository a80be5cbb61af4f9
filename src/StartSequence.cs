using UnityEngine;


/// <summary> 
/// This script manages the games beginning sequence.
/// </summary>
public class StartSequence : MonoBehaviour
{
    [SerializeField] GameObject startButton;
    [SerializeField] GameObject player;

    [SerializeField] GameObject mainCamera;

    [SerializeField] GameObject divinestLight;
    [SerializeField] GameObject dustParticles;
    [SerializeField] GameObject controlsCanvas;
    [SerializeField] Animator playerAnimator;


    /// <summary>
    /// CheckpointManager tag needs to be assigned to the checkpoint manager
    /// </summary>
    private void Awake()
    {
        // finds the checkpoint manager and assigns new checkpoints based on what the next and previous checkpoints are set to in inspector
        GameObject.FindWithTag("CheckpointManager").GetComponent<CheckpointManager>().AssignCheckpoints();


        // depending if the checkpoint manager loads the player in the middle set of a level either the whole
        // or the abridged start sequence will play
        if (GameObject.FindWithTag("CheckpointManager").GetComponent<CheckpointManager>().checkpointState == 0)
        {
            // A checkpointState of 0 means a fresh game, so the full intro is prepared and waits
            // for the start button.
            SetBeginningSequence();
        }
        else
        {
            // Any nonzero state resumes from a checkpoint and skips the intro.
            SkipBeginningSequence();
        }
    }

    private void SetBeginningSequence()
    {

        // Player control and the light stay off until the intro finishes.
        player.GetComponent<DivinestLightManager>().enabled = false;
        player.GetComponent<PlayerController>().enabled = false;

        mainCamera.GetComponent<CameraFollow>().enabled = false;
        // The narrow field of view frames the intro, and SkipBeginningSequence widens it to 50 for
        // play.
        Camera.main.fieldOfView = 30;

        divinestLight.SetActive(false);
    }

    private void SkipBeginningSequence() 
    {
        // Forcing Idle stops the animator from starting in the intro pose.
        playerAnimator.Play("Idle");

        // The player is moved before the camera is attached, so the camera starts at the
        // checkpoint.
        GameObject.FindWithTag("CheckpointManager").GetComponent<CheckpointManager>().MovePlayerToCheckpoint();

        player.GetComponent<PlayerManager>().AttachCameraToPlayer();

        player.GetComponent<PlayerManager>().DisableStartElements();


        player.GetComponent<DivinestLightManager>().gameHasStarted = true;

        // The light's intro animation is disabled so it does not replay on resume.
        divinestLight.GetComponent<Animator>().enabled = false;

        controlsCanvas.SetActive(true);
        // The canvas is shown without its animator, so it appears at once instead of animating in.
        controlsCanvas.GetComponent<Animator>().enabled = false;

        Camera.main.fieldOfView = 50;
    }


    // Used within the game
    public void DisableDustParticles()
    {
        dustParticles.SetActive(false);
    }

    /// <summary>
    /// enables the animator that this script is on when the player starts the game,
    /// so it doesnt play while the mainmenu is still loaded
    /// </summary>
    public void StartGameSequence() 
    {
        // This Animator drives the intro, so it stays disabled until the button is pressed.
        GetComponent<Animator>().enabled = true;
        startButton.SetActive(false);
    }

    /// <summary>
    /// Triggers the player's fall and enables the camera follow
    /// </summary>
    public void BeginPlayerDescend()
    {
        // Camera follow is enabled here, at the start of the fall, because it was disabled for the
        // intro.
        playerAnimator.SetTrigger("StartFall");

        mainCamera.GetComponent<CameraFollow>().enabled = true;
    }
}
