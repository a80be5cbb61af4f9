/*
 * Builds the level's objects from code and wires their references as the inspector would, mostly
 * through SetFields, which also reaches private fields. The static fields give the example and the
 * tests a handle on the key objects. The player is shared by the camera, the checkpoint manager,
 * the intro sequence and the death manager, while the start button drives both the intro and the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.EngineHost;

// The level as its scene holds it: what the opening, the checkpoints and a death need, with the
// scripts' inspector fields set. Each load builds it anew.
public static class Level
{
	/// <summary>
	/// Reassigned on every Build, so after a reload they name the new objects; a reference kept
	/// from before still names an erased one.
	/// </summary>
	public static GameObject player, startSequence, startButton, startPanel, divinestLight, dustParticles, controlsCanvas, deathTrigger;

	public static void Build()
	{
		GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider2D>();
		player.AddComponent<PlayerController>();
		player.AddComponent<DivinestLightManager>();
		Animator playerAnimator = player.AddComponent<Animator>();
		CameraFollow cameraFollow = mainCamera.AddComponent<CameraFollow>();
		cameraFollow.player = player;
		cameraFollow.target = player.transform;

		// Checkpoints sit at x 20 and 40, so a player at x 25 has passed one and a death resumes
		// at 20.
		SetFields(new GameObject("CheckpointManager") { tag = "CheckpointManager" }.AddComponent<CheckpointManager>(),
			"player", player, "checkpoints", new[] { Checkpoint(20), Checkpoint(40) });

		startPanel = new GameObject("StartPanel");
		startButton = new GameObject("StartButton");
		divinestLight = new GameObject("DivinestLight");
		divinestLight.AddComponent<Animator>();
		dustParticles = new GameObject("DustParticles");
		SetFields(player.AddComponent<PlayerManager>(), "startElements", new[] { startButton, startPanel });

		controlsCanvas = new GameObject("ControlsCanvas");
		controlsCanvas.AddComponent<Animator>();
		controlsCanvas.SetActive(false);

		startSequence = new GameObject("StartSequence");
		// The intro animator starts off; pressing the start button is what turns it on.
		startSequence.AddComponent<Animator>().enabled = false;
		StartSequence sequence = startSequence.AddComponent<StartSequence>();
		SetFields(sequence, "startButton", startButton, "player", player, "mainCamera", mainCamera, "divinestLight", divinestLight,
			"dustParticles", dustParticles, "controlsCanvas", controlsCanvas, "playerAnimator", playerAnimator);
		Button button = startButton.AddComponent<Button>();
		button.onClick.AddListener(sequence.StartGameSequence);
		// Listeners run in the order added: the intro starts, then the panel is disabled.
		button.onClick.AddListener(startPanel.AddComponent<DisableObject>().DisableStartPanel);

		deathTrigger = new GameObject("DeathTrigger");
		DeathManager deathManager = deathTrigger.AddComponent<DeathManager>();
		// The ragdoll is a prefab kept outside the scene, so only its copies are found or woken.
		SetFields(deathManager, "player", player, "playerRagdoll", CreatePrefab("PlayerRagdoll"));
		SetFields(deathTrigger.AddComponent<EnvironmentDeathTrigger>(), "deathManager", deathManager);
	}

	static Transform Checkpoint(float x)
	{
		Transform checkpoint = new GameObject("Checkpoint").transform;
		checkpoint.position = new Vector3(x, 0, 0);
		return checkpoint;
	}
}
