using UnityEngine;

// The count of checkpoints passed is static, so it outlives the scene reload that follows a death.
public class CheckpointManager : MonoBehaviour
{
    [SerializeField] GameObject player;
    [SerializeField] Transform[] checkpoints;

    static int passedCheckpoints;
    Transform previousCheckpoint;
    Transform nextCheckpoint;

    // 0 is a fresh game.
    public int checkpointState
    {
        get { return passedCheckpoints; }
    }

    void Update()
    {
        // The next checkpoint is passed once the player's x reaches it.
        if (nextCheckpoint != null && player.transform.position.x >= nextCheckpoint.position.x)
        {
            passedCheckpoints++;
            AssignCheckpoints();
        }
    }

    // The previous checkpoint is the last one passed, none at 0; the next is none after the last.
    public void AssignCheckpoints()
    {
        previousCheckpoint = checkpointState > 0 ? checkpoints[checkpointState - 1] : null;
        nextCheckpoint = checkpointState < checkpoints.Length ? checkpoints[checkpointState] : null;
    }

    public void MovePlayerToCheckpoint()
    {
        player.transform.position = previousCheckpoint.position;
    }
}
