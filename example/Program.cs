// Plays the engine's part: loads the level, runs its frames, and does what the player and the intro's
// animation would, printing what the scripts did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Scene 0 is built by Level.Build. LoadScene only marks it pending, so it is built at the end of
// the first frame that Run steps, and its Start calls come the frame after.
SceneManager.AddToBuild(Level.Build);
SceneManager.LoadScene(0);
Run(1, "Opening of a fresh game");
// Invoking the click event stands in for the player pressing the button.
Level.startButton.GetComponent<Button>().onClick.Invoke();
Run(1, "Start button pressed");
// SendMessage stands in for the events of the intro animation.
Level.startSequence.SendMessage("BeginPlayerDescend");
Run(60, "Intro event BeginPlayerDescend, one second played");
Level.startSequence.SendMessage("DisableDustParticles");
Level.player.transform.position = new Vector3(25, 0, 0);
Run(1, "Intro event DisableDustParticles; player moved to x 25, past the first checkpoint");
// Passes the player's collider as the physics would when the player enters the trigger.
Level.deathTrigger.SendMessage("OnTriggerEnter2D", Level.player.GetComponent<Collider2D>());
Run(1, "Player entered the death trigger");
Console.WriteLine($"  ragdoll at {GameObject.Find("PlayerRagdoll(Clone)").transform.position}");
// 150 frames of 1/60 s make the 2.5 s.
Run(150, "2.5 s later: the scene reloaded at the checkpoint");

static void Run(int frames, string moment)
{
	// Fixed steps of 1/60 s, so 60 frames add one second to Time.time.
	for (int i = 0; i < frames; i++) EngineHost.Step(1 / 60f);
	Camera camera = Camera.main;
	GameObject player = Level.player;
	Console.WriteLine($"--- {moment} (t = {Time.time:0.##} s): field of view {camera.fieldOfView}, checkpoints passed "
		+ $"{GameObject.FindWithTag("CheckpointManager").GetComponent<CheckpointManager>().checkpointState}\n"
		+ $"  on: player control {player.GetComponent<PlayerController>().enabled}, camera follow {camera.GetComponent<CameraFollow>().enabled}; "
		+ $"shown: player {player.activeSelf}, start button {Level.startButton.activeSelf}, dust {Level.dustParticles.activeSelf}, "
		+ $"controls {Level.controlsCanvas.activeSelf}\n  player at {player.transform.position}, camera at {camera.transform.position}");
}
