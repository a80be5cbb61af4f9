/*
 * Runs the level and single scripts on the stub engine and checks what they leave behind: the
 * fresh start and the intro, death and the checkpoint resume, camera and light following, the
 * torch and crown pickups, the ray, fog, particles, butterfly, orbit, settings and control
 * buttons. Each test loads a fresh scene first. Objects are wired with SetFields as the inspector
 * would and driven by SendMessage, Click or button invocations, then the engine runs for some time
 * before the assertions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static UnityEngine.EngineHost;

public class GameTests
{
	/// <summary>
	/// Looked up on each use, so after a reload it finds the new camera's component.
	/// </summary>
	static CameraFollow Follow => Camera.main.GetComponent<CameraFollow>();
	/// <summary>
	/// Reads Level.player on each use, which every Build replaces.
	/// </summary>
	static GameObject Player => Level.player;

	[Fact]
	public void FreshGameWaitsForTheStartButtonThenPlaysTheIntro()
	{
		Load(Level.Build);
		// Before any click, player control, the light manager and the camera follow are off, the
		// field of view is 30 and the light is hidden.
		Assert.Equal((false, false, false, 30f, false), (Player.GetComponent<PlayerController>().enabled,
			Player.GetComponent<DivinestLightManager>().enabled, Follow.enabled, Camera.main.fieldOfView, Level.divinestLight.activeSelf));
		Level.startButton.GetComponent<Button>().onClick.Invoke();
		// The click turns on the intro animator and hides both the start button and the panel.
		Assert.Equal((true, false, false), (Level.startSequence.GetComponent<Animator>().enabled, Level.startButton.activeSelf, Level.startPanel.activeSelf));
		// These two messages stand in for the intro animation's events; after them the player
		// holds one StartFall trigger and the camera follows it.
		Level.startSequence.SendMessage("BeginPlayerDescend");
		Level.startSequence.SendMessage("DisableDustParticles");
		Assert.Equal("StartFall", Assert.Single(Player.GetComponent<Animator>().triggers));
		Assert.True(Follow.enabled && !Level.dustParticles.activeSelf);
	}

	[Fact]
	public void DeathPastACheckpointResumesThereWithTheAbridgedStart()
	{
		Load(Level.Build);
		// At x 25 the player is past the checkpoint at 20 but short of the one at 40.
		Player.transform.position = new Vector3(25, 0, 0);
		// A few frames let the checkpoint manager's Update count that pass, from 0 to 1.
		Run(3 * Frame);
		Level.deathTrigger.SendMessage("OnTriggerEnter2D", Player.GetComponent<Collider2D>());
		// 2.1 s covers the reload, which the third test places between 1.9 and 2.1 s after the
		// death.
		Run(2.1f);
		// The reloaded scene still reports one checkpoint passed.
		Assert.Equal(1, GameObject.FindWithTag("CheckpointManager").GetComponent<CheckpointManager>().checkpointState);
		// The abridged start: the player stands idle at the checkpoint (20, 0, 0), the camera
		// follows it, the start UI stays hidden and gameHasStarted is already set.
		Assert.Equal((new Vector3(20, 0, 0), "Idle", true, Player.transform, false, false, true), (Player.transform.position, Player.GetComponent<Animator>().playedState, Follow.enabled,
			Follow.target, Level.startButton.activeSelf, Level.startPanel.activeSelf, Player.GetComponent<DivinestLightManager>().gameHasStarted));
		// The light's animator stays off, the controls show without their animation and the field
		// of view is 50.
		Assert.Equal((false, true, false, 50f), (Level.divinestLight.GetComponent<Animator>().enabled, Level.controlsCanvas.activeSelf,
			Level.controlsCanvas.GetComponent<Animator>().enabled, Camera.main.fieldOfView));
	}

	[Fact]
	public void OnlyThePlayerDiesInTheTriggerAndTheSceneReloadsTwoSecondsLater()
	{
		Load(Level.Build);
		GameObject player = Player;
		player.transform.position = new Vector3(5, 1, 0);
		// A collider on an object that is not the player must change nothing.
		Level.deathTrigger.SendMessage("OnTriggerEnter2D", New<Collider2D>("Rock"));
		Run(2.5f);
		// After 2.5 s this is still the same, active player object, so no reload happened.
		Assert.True(player.activeSelf && player == Player);
		Level.deathTrigger.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		// The ragdoll copy appears where the player stood.
		Near(new Vector3(5, 1, 0), GameObject.Find("PlayerRagdoll(Clone)").transform);
		Run(1.9f);
		// At 1.9 s the player is hidden and the ragdoll is still there.
		Assert.False(player.activeSelf || Gone("PlayerRagdoll(Clone)"));
		Run(0.2f);
		// By 2.1 s the scene has reloaded: the ragdoll is gone and a new player is active.
		Assert.True(Gone("PlayerRagdoll(Clone)") && Player.activeSelf);
	}

	[Fact]
	public void CameraSmoothDampsTowardTheTargetsLocalPoint()
	{
		Load();
		CameraFollow follow = New<CameraFollow>("Camera");
		follow.target = Place("Player", 10);
		follow.target.Rotate(new Vector3(0, 90, 0));
		// With the target at x 10 turned 90 degrees about y, which maps (x, y, z) to (z, y, -x),
		// the target's local point (0, 5, -33) lands at (-23, 5, 0).
		Vector3 goal = new Vector3(-23, 5, 0);
		Run();
		// After one second the camera has closed in by at least 0.1 but is still at least 1 away,
		// so it moves smoothly rather than jumping.
		Assert.InRange(Vector3.Distance(goal, follow.transform.position), 1, goal.magnitude - 0.1f);
		Run(5);
		// Five more seconds let it settle on the goal.
		Near(goal, follow.transform);
	}

	[Fact]
	public void DivinestLightTurnsToTheTargetAndPlacesItsChildren()
	{
		Load();
		DivinestLightFollowPlayer light = New<DivinestLightFollowPlayer>("DivinestLight");
		light.target = Place("Player", 0, 40);
		Transform childLight = Place("Light"), childRay = Place("Ray");
		childLight.SetParent(light.transform);
		childRay.SetParent(light.transform);
		SetFields(light, "childLight", childLight, "childRay", childRay);
		Run();
		// With the target 40 above, the light ends at (0, 36, -1) and the ray at height 8.
		Near(new Vector3(0, 36, -1), childLight);
		Near(new Vector3(0, 8, 0), childRay);
	}

	// The torch icon as the level joins it: the icon, below it the clickable sprite; the player 2.5 to the left.
	static InteractionIconManager TorchIcon(out Collider2D player)
	{
		Load();
		player = New<Collider2D>("Player", -2.5f);
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<DivinestLightManager>();
		SetFields(player.gameObject.AddComponent<PlayerInteractionManager>(), "player", player.gameObject, "playerTorch", new GameObject("PlayerTorch"));
		// Find only sees active objects, so after this the hidden torch counts as gone until it is
		// shown.
		GameObject.Find("PlayerTorch").SetActive(false);
		InteractionIconManager icon = New<InteractionIconManager>("TorchIcon");
		icon.movingCircle = New<SpriteRenderer>("Circle");
		icon.interactionSprite = New<SpriteRenderer>("TorchSprite");
		icon.interactionSprite.transform.SetParent(icon.transform);
		icon.interactionSprite.gameObject.AddComponent<Collider2D>();
		SetFields(icon.interactionSprite.gameObject.AddComponent<InteractionSpriteTorchBehaviour>(),
			"playerInteractionManager", player.GetComponent<PlayerInteractionManager>(), "puzzleTorch", new GameObject("PuzzleTorch"));
		Run();
		return icon;
	}

	[Fact]
	public void IconIsClickableAndFadesInOnlyWhileThePlayerIsInRange()
	{
		InteractionIconManager icon = TorchIcon(out Collider2D player);
		Collider2D iconCollider = icon.interactionSprite.GetComponent<Collider2D>();
		// Out of range, the icon's collider is off and its sprite is fully transparent.
		Assert.Equal((false, 0f), (iconCollider.enabled, icon.interactionSprite.color.a));
		icon.gameObject.SendMessage("OnTriggerEnter2D", player);
		Run(2 * Frame);
		// Two frames after the player enters, the collider is on and the sprite has faded to half
		// alpha.
		Assert.Equal((true, 0.5f), (iconCollider.enabled, icon.interactionSprite.color.a));
		// The moving circle grows past 0.2 while it fades, then past 1 half a second later.
		Assert.True(icon.movingCircle.transform.localScale.x > 0.2f && icon.movingCircle.color.a < 1);
		Run(0.5f);
		Assert.True(icon.movingCircle.transform.localScale.x > 1);
		icon.gameObject.SendMessage("OnTriggerExit2D", player);
		// Leaving turns the collider off at once, without waiting for a frame.
		Assert.False(iconCollider.enabled);
	}

	[Fact]
	public void ClickOnTheTorchInRangeGivesThePlayerTheTorch()
	{
		InteractionIconManager icon = TorchIcon(out Collider2D player);
		// Out of range the collider is off, so the click reaches nothing; PlayerTorch counts as
		// gone only because it is still hidden.
		Click(icon.interactionSprite.GetComponent<Collider2D>());
		Assert.True(Gone("PlayerTorch"));
		icon.gameObject.SendMessage("OnTriggerEnter2D", player);
		Click(icon.interactionSprite.GetComponent<Collider2D>());
		Run();
		// In range, the click sets playerHasTorch and shows the player's torch, and one frame
		// removes the puzzle torch, the icon and its sprite.
		Assert.True(player.GetComponent<DivinestLightManager>().playerHasTorch);
		Assert.True(!Gone("PlayerTorch") && Gone("PuzzleTorch") && Gone("TorchIcon") && Gone("TorchSprite"));
	}

	[Fact]
	public void ClickOnTheCrownGivesThePlayerTheCrownAndTurnsTheRayOn()
	{
		Load();
		GameObject crown = new GameObject("PlayerCrown"), ray = new GameObject("ReflectionRay");
		// The crown and the ray start hidden; the pickup is judged by both becoming active.
		crown.SetActive(false);
		ray.SetActive(false);
		PlayerInteractionManager interactions = New<PlayerInteractionManager>("Player");
		SetFields(interactions, "playerReflectiveCrown", crown);
		InteractionSpriteCrownBehaviour icon = New<InteractionSpriteCrownBehaviour>("CrownSprite");
		SetFields(icon, "playerInteractionManager", interactions, "puzzleCrown", new GameObject("PuzzleCrown"), "reflectionRay", ray);
		// A collider added here is on, so the click reaches the sprite without any trigger event.
		Click(icon.gameObject.AddComponent<Collider2D>());
		Run();
		Assert.True(crown.activeSelf && ray.activeSelf && Gone("PuzzleCrown"));
	}

	[Fact]
	public void ReflectionRayStaysAtTheCrownAndAimsFortyDegreesShort()
	{
		Load();
		RayTracing ray = New<RayTracing>("Ray", 0, 0, 5);
		ray.playerCrown = Place("Crown", 3, 4);
		ray.target = Place("Target", 3, 14);
		Run();
		// The ray takes the crown's x and y and keeps its own z of 5.
		Near(new Vector3(3, 4, 5), ray.transform);
		// The target is straight above the crown at 90 degrees, yet the ray's right axis points at
		// 50 degrees, forty degrees short.
		Assert.Equal(50, Mathf.Atan2(Right(ray).y, Right(ray).x) * Mathf.Rad2Deg, 3);
	}

	[Fact]
	public void ShadowFogFadesOutWhenThePlayerEnters()
	{
		Load();
		Animation fog = New<Animation>("Fog");
		New<ShadowManager>("Shadow").shadowFog = fog.gameObject;
		Collider2D visitor = New<Collider2D>("Rock");
		GameObject.Find("Shadow").SendMessage("OnTriggerEnter2D", visitor);
		// A visitor without the Player tag plays no clip.
		Assert.Null(fog.playedClip);
		visitor.gameObject.tag = "Player";
		GameObject.Find("Shadow").SendMessage("OnTriggerEnter2D", visitor);
		Assert.Equal("ShadowFadeOut", fog.playedClip);
	}

	[Fact]
	public void ParticleBurstTiltsWhileThePlayerFacesLeftAndGoesAfterASecond()
	{
		Load();
		// Facing right, the burst's right axis is +x.
		Assert.Equal(1, Right(New<DestroyParticleSystem>("Right")).x, 3);
		PlayerController.playerRightSide = false;
		// Facing left, a unit right axis with y -0.5 is tilted 30 degrees below the horizontal;
		// finally restores the static so other tests face right.
		try { Assert.Equal(-0.5f, Right(New<DestroyParticleSystem>("Left")).y, 3); }
		finally { PlayerController.playerRightSide = true; }
		Run(0.9f);
		// The burst survives at 0.9 s and is gone by 1.1 s.
		Assert.False(Gone("Left"));
		Run(0.2f);
		Assert.True(Gone("Left"));
	}

	[Fact]
	public void ButterflyBobsAroundItsStartHeight()
	{
		Load();
		LightButterflyLevitation butterfly = New<LightButterflyLevitation>("Butterfly", 1, 2, 3);
		Run(0.3f);
		// Only the height moves: start height 2 plus half the sine of fixed time times pi.
		Near(new Vector3(1, 2 + Mathf.Sin(Time.fixedTime * Mathf.PI) * 0.5f, 3), butterfly.transform);
	}

	[Fact]
	public void OrbitTurnsAroundTheOriginOnY()
	{
		Load();
		Orbit orbit = New<Orbit>("Moon", 10);
		orbit.degreesPerSecond = 90;
		Run(1);
		// Turning (10, 0, 0) by 90 degrees about y, which maps (x, y, z) to (z, y, -x), gives (0,
		// 0, -10) after one second.
		Near(new Vector3(0, 0, -10), orbit.transform);
	}

	[Fact]
	public void GraphicalSettingsAreSetOnAwake()
	{
		Load();
		New<GraphicalSettings>("Settings");
		// The stub's defaults are -1, 1 and 2, so these values show that Awake set them.
		Assert.Equal((300, 0, 0, SleepTimeout.NeverSleep), (Application.targetFrameRate, QualitySettings.vSyncCount, QualitySettings.antiAliasing, Screen.sleepTimeout));
	}

	[Fact]
	public void ControlButtonsLogTheirPress()
	{
		Load();
		ControlButtonsListener controls = New<ControlButtonsListener>("Controls");
		(controls.leftButton, controls.rightButton) = (New<Button>("Left"), New<Button>("Right"));
		Run();
		// Each press logs its own name, in the order pressed.
		Assert.Equal("LeftButtonPressed RightButtonPressed", Log(() => { controls.leftButton.onClick.Invoke(); controls.rightButton.onClick.Invoke(); }));
	}
}
