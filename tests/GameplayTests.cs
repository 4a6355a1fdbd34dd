/*
 * Exercises a level from spawn to its end: preview and HUD, tutorials, riding and tilt steering,
 * obstacles, tap, grab and breath attacks, the pause, fail, complete and revival panels, stars,
 * coins and unlocks, and the NPCs and animator state behaviours. The helpers at the top look up
 * the dragon, HUD and riding controller afresh on each use, so they follow the new objects after a
 * restart or scene load, and move objects into contact or onto a tap ray so a trigger or hit
 * happens in a known frame.
 */
using System.Linq;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gameplay scene's jobs, driven through the host's scene, prefabs, frames and input.
public class GameplayTests : TestBase
{
	static GameObject Dragon => GameObject.FindWithTag ("Player");
	static EventHandler Hud => GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ();
	static PlayerController Riding => Dragon.GetComponent<PlayerController> ();
	/// <summary>
	/// The tests expect 0 while the preview runs or the HUD is hidden, and 1 once it is shown.
	/// </summary>
	static float HudAlpha => Find ("Hud").GetComponent<CanvasGroup> ().alpha;

	static void Play (int level, bool freeMode = false)
	{
		PlayLevel (level, freeMode);
		// Skipping the preview at once starts play with the HUD and tutorial popups shown, as the
		// first test checks step by step.
		Call ("PreviewCanvas", "SkipButton");
	}

	// Stops the riding and lets the camera settle behind the player, so a tap's ray stays put.
	static void Hover ()
	{
		Riding.enabled = false;
		Seconds (3);
	}

	// Puts the object where the ray of a tap at that screen point runs, at that distance.
	static void OnTapRay (GameObject target, float x, float distance, float below = 0, float y = 240)
	{
		// The point lies distance units along the tap's camera ray; below then lowers it under the
		// ray; y defaults to 240, the row the plain taps use.
		target.transform.position = Camera.main.ScreenPointToRay (new Vector3 (x, y, 0)).GetPoint (distance) - new Vector3 (0, below, 0);
	}

	// Brings the object onto the player for a few physics steps, then takes it away again.
	static void Meet (string name, int frames = 2)
	{
		Transform t = Find (name).transform;
		Vector3 back = t.position;
		t.position = Dragon.transform.position;
		Frames (frames);
		// The object goes back after the contact frames, and one more frame runs with it away, so
		// the contact has ended before the test asserts.
		t.position = back;
		Frames (1);
	}

	[Fact]
	public void LevelStartsOnItsSpawnPointAndPreviewThenSkipShowsHudAndTutorial ()
	{
		PlayLevel (2);
		// Level 2 puts the dragon at height 10 and z between -70 and -68, with the preview
		// running, the HUD hidden and the walker on spawnpos.
		Assert.Equal (10f, Dragon.transform.position.y);
		Assert.InRange (Dragon.transform.position.z, -70f, -68f);
		Assert.True (PreviewingLevels.isPreviewRunning);
		Assert.Equal (0f, HudAlpha);
		Assert.Null (Find ("GlideAttackPopUp"));
		Assert.Equal (Find ("spawnpos").transform.position, Find ("Walker").transform.position);
		Text loading = Find ("LoadingText").GetComponent<Text> ();
		Assert.Equal (1f, loading.color.a);
		// The loading text starts opaque and is mid-fade at 0.7 s; the loading image is gone by
		// 1.2 s.
		Seconds (0.7f);
		Assert.InRange (loading.color.a, 0.1f, 0.9f);
		Seconds (0.5f);
		Assert.Null (Find ("LoadingImage"));
		// Skipping ends the preview at once: canvas removed, HUD shown, glide popup created and
		// joystick enabled.
		Call ("PreviewCanvas", "SkipButton");
		Assert.False (PreviewingLevels.isPreviewRunning);
		Assert.Null (Find ("PreviewCanvas"));
		Assert.Equal (1f, HudAlpha);
		Assert.NotNull (Find ("GlideAttackPopUp"));
		Assert.True (Find ("Joystick").GetComponent<EasyMobileJoystick> ().enabled);
	}

	[Theory]
	[InlineData (0, "TapToFirePopup", "OnFireClick")]
	[InlineData (1, "FireBreathPopup", "onAttackBtnDown")]
	public void TutorialPopupClosesOnItsStepAtFirstPlayAndAfterRestart (int level, string popup, string step)
	{
		Play (level);
		// Runs twice so the popup is checked on the first play and again after a restart; pause,
		// restart and skip each get the frames the panels and reload need.
		for (int play = 0; play < 2; play++) {
			Assert.NotNull (Find (popup));
			Call ("Hud", step);
			Assert.Null (Find (popup));
			Call ("Hud", "OnPauseClick");
			Frames (2);
			Call ("btn_Restart", "BtnOnClick");
			Frames (3);
			Call ("PreviewCanvas", "SkipButton");
		}
	}

	[Fact]
	public void LevelTimerCountsDownOnTheHud ()
	{
		Play (3);
		Seconds (2.5f);
		// 1:28 is 88 seconds as minutes and seconds; after 2.5 s the text and GetCurrentGameTime
		// agree on that whole number.
		Assert.Equal ("1:28", Hud.levelTimer.text);
		Assert.Equal (88f, Hud.GetCurrentGameTime ());
	}

	[Fact]
	public void HudBarsCameraLandAttackHealthAndToggles ()
	{
		Play (3);
		// 0.6 s lets the timer fade in; the same wait after pause and resume lets the speed bar
		// fade in.
		Seconds (0.6f);
		Assert.Equal (1f, Hud.levelTimer.color.a);
		Call ("Hud", "OnPauseClick");
		Frames (2);
		Call ("btn_Resume", "BtnOnClick");
		Seconds (0.6f);
		Assert.Equal (1f, Hud.speedBar.color.a);
		// The speed bar shows Item1Speed out of 11, and stamina starts full.
		Assert.Equal (UserPrefs.Item1Speed / 11f, Hud.speedBar.fillAmount);
		Assert.Equal (1f, Hud.staminaBar.fillAmount);
		Call ("Hud", "OnCameraBtnClick");
		// The camera button steps the control from its start to 2, and from 8 it wraps back to 1.
		Assert.Equal (2, UserPrefs.currentCameraControl);
		UserPrefs.currentCameraControl = 8;
		Call ("Hud", "OnCameraBtnClick");
		Assert.Equal (1, UserPrefs.currentCameraControl);

		GameObject skeleton = Find ("Skeleton");
		Transform wall = Find ("InnerWall").transform;
		Vector3 wallAt = wall.position;
		// With the inner wall on the skeleton and the dragon 6 units behind it in z, 16 riding
		// frames run into the wall; with riding off and the wall back, the dragon is landing 1.1 s
		// later.
		wall.position = skeleton.transform.position;
		Dragon.transform.position = skeleton.transform.position + new Vector3 (0, 0, -6);
		Frames (16);
		Riding.enabled = false;
		wall.position = wallAt;
		Seconds (1.1f);
		Assert.True (Dragon.GetComponent<DragonController> ().IsLanding);
		Assert.NotNull (Find ("btn_LandAttack"));
		Call ("Hud", "onAttackBtnDown");
		Assert.True (Dragon.GetComponent<Animator> ().GetBool (Constants.DragonAnimation.landBreath));
		Call (Dragon.name, "landAttack1");
		Assert.Equal (0f, Hud.enemyHealthBar.fillAmount);
		Assert.True (skeleton.GetComponent<Animator> ().GetBool ("IsDeath"));
		Assert.Equal (0f, Hud.enemyHealthPanel.alpha);
		GameObject archer = Find ("Archer");
		// Turning the dragon to yaw 90 and putting the archer 2 units along its forward checks
		// that the land attack reaches what stands just in front of it.
		Dragon.transform.rotation = Quaternion.Euler (0, 90, 0);
		archer.transform.position = Dragon.transform.position + Dragon.transform.forward * 2;
		Call (Dragon.name, "landAttack1");
		Assert.True (archer.GetComponent<Animator> ().GetBool ("IsDeath"));

		Hud.reduceHealth (0.4f);
		Hud.IncreaseHealth (0.1f);
		// From full health, 1 - 0.4 + 0.1 = 0.7, compared to four decimals; adding 0.5 more would
		// make 1.2, but the Image fillAmount setter clamps to 0..1, so the bar reads 1.
		Assert.Equal (0.7f, Hud.playerHealthBar.fillAmount, 4);
		Hud.IncreaseHealth (0.5f);
		Assert.Equal (1f, Hud.playerHealthBar.fillAmount);
		Hud.ToggleHUD (false);
		Assert.Equal (0f, HudAlpha);
		// Disabling attack shrinks the skeleton's trigger sphere to radius 0 and turns its Eye
		// sensor off.
		Hud.DisbaleAttack (false);
		Assert.Equal (0f, skeleton.GetComponentInChildren<SphereCollider> ().radius);
		Assert.False (skeleton.GetComponentInChildren<AIRig> ().AI.Senses.GetSensor ("Eye").IsActive);
	}

	[Fact]
	public void RidingMovesSteersByCalibratedTiltAndEasesSpeedByButtons ()
	{
		Play (3);
		Assert.Equal (1.5f, Constants.PLAYER_SPEED_FACTOR);
		float z = Dragon.transform.position.z;
		Frames (10);
		// Ten frames of 0.02 s at translateSpeed times the 1.5 factor: a speed of 10 gives 10 ×
		// 0.02 × 10 × 1.5 = 3 units, checked to one decimal.
		Assert.Equal (z + 10 * 0.02f * Riding.translateSpeed * 1.5f, Dragon.transform.position.z, 1);
		StandIn.SetAcceleration (new Vector3 (0.5f, 0, 0));
		Frames (10);
		// A sideways tilt of 0.5 turns the dragon to yaw 20 in ten frames; after calibrating, the
		// same tilt no longer turns it and the yaw stays at 20.
		Assert.Equal (20f, Dragon.transform.eulerAngles.y, 1);
		Call ("CalibrationPanel", "onCalibrationBarClick");
		Frames (10);
		Assert.Equal (20f, Dragon.transform.eulerAngles.y, 1);

		float speed = Riding.translateSpeed;
		Call ("Hud", "onFastRunBtnDown");
		Frames (50);
		// Fifty frames of fast run must raise the speed by more than 0.3 and start the wind
		// particles; slow run then gets 100 frames to drop it by more than 0.3.
		Assert.True (Riding.translateSpeed > speed + 0.3f);
		Assert.True (Dragon.transform.FindChild ("WindEffect").GetComponent<ParticleSystem> ().isPlaying);
		Call ("Hud", "onFastRunBtnUp");
		Call ("Hud", "onSlowRunBtnDown");
		speed = Riding.translateSpeed;
		Frames (100);
		Assert.True (Riding.translateSpeed < speed - 0.3f);
		Animator animator = Dragon.GetComponent<Animator> ();
		// FastRun stays cleared during slow run; SlowRun needs one frame after release to clear.
		Assert.False (animator.GetBool ("FastRun"));
		Call ("Hud", "onSlowRunBtnUp");
		Frames (1);
		Assert.False (animator.GetBool ("SlowRun"));
	}

	[Fact]
	public void SwipeUpJumpsAndEndsTheJumpTutorial ()
	{
		Play (0);
		// Level 0 opens the jump tutorial with riding stopped until the swipe.
		Assert.NotNull (Find ("JumpTutorial(Clone)"));
		Assert.False (Riding.enabled);
		Assert.True (Riding.isTutorialRunning);
		// A touch moving 100 pixels up counts as an upward swipe: it removes the tutorial,
		// restarts riding, sets Jump and turns gravity off; 1.3 s later gravity is back.
		Game.Run ("touch began 400 100");
		Game.Run ("touch moved 400 200");
		Frames (1);
		Assert.Null (Find ("JumpTutorial(Clone)"));
		Assert.True (Riding.enabled);
		Assert.False (Riding.isTutorialRunning);
		Assert.True (Dragon.GetComponent<Animator> ().GetBool ("Jump"));
		Assert.False (Dragon.GetComponent<Rigidbody> ().useGravity);
		Seconds (1.3f);
		Assert.True (Dragon.GetComponent<Rigidbody> ().useGravity);
		Assert.EndsWith ("isJumpSoundPlayable = True", Game.Run ("show " + Dragon.name + " JumpOnSwipe.isJumpSoundPlayable"));
		Game.Run ("touch ended 400 200");
		Assert.Equal ("Jump1", Dragon.GetComponent<Animator> ().runtimeAnimatorController.name);
		// Entering LandBreath sets the animator speed to 1.2.
		Game.Run ("state LandBreath enter " + Dragon.name);
		Assert.Equal (1.2f, Dragon.GetComponent<Animator> ().speed, 4);
	}

	[Fact]
	public void ObstaclesSlowWaterSplashesGatesWallsAndStable ()
	{
		Play (3);
		HurdleHit hurdles = Dragon.GetComponent<HurdleHit> ();
		float speed = Riding.translateSpeed;
		// Each hurdle contact adds 1 to HurdleFallCount and cuts speed by more than 0.7, and the
		// hurdle is left to physics; water counts the same way and plays the splash.
		Meet ("Hurdle");
		Assert.Equal (1f, hurdles.HurdleFallCount);
		Assert.True (Riding.translateSpeed < speed - 0.7f);
		Assert.False (GameObject.Find ("Hurdle").GetComponent<Rigidbody> ().isKinematic);
		Meet ("Water");
		Assert.Equal (2f, hurdles.HurdleFallCount);
		Assert.True (Dragon.transform.FindChild ("WaterEffect").GetComponent<ParticleSystem> ().isPlaying);
		// The first pass through the wrong-way gate is not flagged; the second is.
		Meet ("WrongWayGate");
		Assert.False (Riding.PlayerOnWrongWay);
		Meet ("WrongWayGate");
		Assert.True (Riding.PlayerOnWrongWay);

		// With LevelComplete set, the outer wall turns the dragon to a yaw between 300 and 359
		// over 20 frames, while after the inner wall the yaw holds steady for 20 frames.
		Riding.LevelComplete = true;
		Meet ("OuterWall", 20);
		Assert.InRange (Dragon.transform.eulerAngles.y, 300f, 359f);
		Meet ("InnerWall", 20);
		float y = Dragon.transform.eulerAngles.y;
		Frames (20);
		Assert.Equal (y, Dragon.transform.eulerAngles.y, 1);
		GameObject horse = Find ("AIHorse");
		horse.GetComponent<Animator> ().SetBool ("Walk", true);
		// A walking horse put on its stable stops walking within one frame.
		horse.transform.position = Find ("HorseStable").transform.position;
		Frames (1);
		Assert.False (horse.GetComponent<Animator> ().GetBool ("Walk"));
	}

	[Fact]
	public void TapFireballDoubleTapGrabFireButtonAndFireBreathKillTheLevelsTargets ()
	{
		Play (3);
		Assert.False (Dragon.transform.FindChild ("FireBreath").GetComponent<ParticleSystem> ().isPlaying);
		Hover ();
		GameObject archer = Find ("Archer");
		// On the ray of a tap at row 400 the archer is not hit; on the ray at row 240 one fireball
		// hits it and halves its health bar.
		OnTapRay (archer, 100, 20, 0, 400);
		Game.Run ("tap 100 400");
		Seconds (1);
		Assert.False (archer.transform.FindChild ("HitEffect").GetComponent<ParticleSystem> ().isPlaying);
		OnTapRay (archer, 600, 20);
		Game.Run ("tap 600 240");
		Seconds (1);
		Assert.Equal (0.5f, Hud.enemyHealthBar.fillAmount);
		Assert.True (archer.transform.FindChild ("HitEffect").GetComponent<ParticleSystem> ().isPlaying);
		archer.transform.position = Dragon.transform.position + Dragon.transform.forward * 15;
		// The fire button kills the archer 15 units ahead within a second, and it is removed a
		// second later.
		Call ("Hud", "OnFireClick");
		Seconds (1);
		Assert.True (archer.GetComponent<Animator> ().GetBool ("IsDeath"));
		Seconds (1);
		Assert.Null (Find ("Archer"));

		// Two taps make a double tap; the skeleton is put on the ray, 25 units out and 4 below,
		// before the second one, so that tap grabs it.
		Game.Run ("tap 200 200");
		OnTapRay (Find ("Skeleton"), 200, 25, 4, 200);
		Game.Run ("tap 200 200");
		DragonController dragon = Dragon.GetComponent<DragonController> ();
		Assert.True (dragon.isGrabbingTarget);
		// While grabbing, the HUD is hidden and camera follow is off; one second later the grab
		// ends, the skeleton is dead, both are back and gravity is on.
		Assert.Equal (0f, HudAlpha);
		Assert.False (Camera.main.GetComponent<SmoothFollow> ().enabled);
		Seconds (1);
		Assert.False (dragon.isGrabbingTarget);
		Assert.True (Find ("Skeleton").GetComponent<Animator> ().GetBool ("IsDeath"));
		Assert.Equal (1f, HudAlpha);
		Assert.True (Camera.main.GetComponent<SmoothFollow> ().enabled);
		Assert.True (Dragon.GetComponent<Rigidbody> ().useGravity);

		Assert.Null (Find ("LevelComplete(Clone)"));
		Find ("Barrel1").transform.position = Dragon.transform.position + Dragon.transform.forward * 10;
		// Fire breath kills the barrel 10 units ahead within one frame, and the level-complete
		// panel appears a frame later.
		Call (Dragon.name, "throwFireBreath");
		Frames (1);
		Assert.True (Find ("Barrel1").GetComponent<Animator> ().GetBool ("IsDeath"));
		Frames (1);
		Assert.NotNull (Find ("LevelComplete(Clone)"));
	}

	[Fact]
	public void PlayerAiPicksUpTheHumanInReach ()
	{
		Play (3);
		Riding.enabled = false;
		Find ("Human").transform.position = Dragon.transform.position;
		// Two frames let the trigger register the human before PickUp hands the dragon to its AI,
		// whose target is the pick-up trigger.
		Frames (2);
		Call (Dragon.name, "PickUp");
		Assert.False (Dragon.GetComponent<TapControl> ().enabled);
		Assert.False (Dragon.GetComponent<DragonController> ().enabled);
		AIRig rig = Dragon.GetComponentInChildren<AIRig> ();
		Assert.EndsWith ("AIRig.AI.IsActive = True", Game.Run ("show " + Dragon.name + " AIRig.AI.IsActive"));
		Assert.Equal ("DragonPickUpTrigger", rig.AI.WorkingMemory.GetItem<GameObject> ("Target").name);
		Assert.False (Find ("Human").GetComponentInChildren<AIRig> ().AI.IsActive);
	}

	[Fact]
	public void PauseMenuOpensTogglesSettingsAndResumesOrCloses ()
	{
		Play (3);
		Call ("Hud", "OnPauseClick");
		Frames (2);
		// Pausing takes two frames to show the exit panel; time stops and the level's objective is
		// shown.
		Assert.NotNull (Find ("LevelExit(Clone)"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Variables.isPaused);
		Assert.Equal ("Kill 3 Humans.", Find ("ObjectiveText").GetComponent<Text> ().text);
		Call ("btnSound", "SetSound");
		Assert.Equal (0, PlayerPrefs.GetInt ("isSound"));
		// Setting the tilt bar's value through its setter fires onValueChanged, which sets the
		// turn speed to 0.5.
		Call ("TiltBar", "set_value", "0.5");
		Assert.Equal (0.5f, Riding.turnSpeed);
		Call ("btn_Resume", "BtnOnClick");
		Frames (1);
		Assert.Null (Find ("LevelExit(Clone)"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (GameManager.GameState.GAMEPLAY, State);
		Seconds (1.1f);

		// Escape opens the pause panel and a second escape closes it, re-enabling the dragon;
		// after 1.1 s taps are no longer blocked.
		Game.Run ("key escape");
		Frames (1);
		Assert.NotNull (Find ("LevelExit(Clone)"));
		Game.Run ("key escape");
		Frames (1);
		Assert.Null (Find ("LevelExit(Clone)"));
		Assert.False (Variables.isPaused);
		Assert.True (Dragon.GetComponent<DragonController> ().enabled);
		Seconds (1.1f);
		Assert.EndsWith ("blockTap = False", Game.Run ("show " + Dragon.name + " TapControl.blockTap"));

		Call ("Hud", "OnPauseClick");
		Frames (2);
		// Retry restores time at once; three frames reload the level before the preview is
		// skipped.
		Call ("btn_Restart", "onRetryBtnClick");
		Assert.Equal (1f, Time.timeScale);
		Frames (3);
		Call ("PreviewCanvas", "SkipButton");

		Call ("Hud", "OnPauseClick");
		Frames (2);
		Call ("btn_Home", "BtnOnClick");
		Frames (2);
		// Home loads MenuScene and sets the main-menu state.
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		Assert.Equal (GameManager.GameState.MAINMENU, State);
	}

	[Fact]
	public void LevelCompleteGivesStarsAndRewardUnlocksAndGoesToTheNextLevel ()
	{
		// With 3 unlocked, finishing level 2 raises the saved count to 4.
		UserPrefs.unlockLevelsArrays [0] = 3;
		Play (2);
		// Two fireballs, each taking half the archer's health, kill it and complete the level.
		for (int i = 0; i < 2; i++) {
			Find ("Archer").transform.position = Dragon.transform.position + Dragon.transform.forward * 15;
			Call ("Hud", "OnFireClick");
			Seconds (1);
		}
		Assert.NotNull (Find ("LevelComplete(Clone)"));
		Assert.Equal (GameManager.GameState.RATEUS, State);
		Assert.True (Find ("RightStar").GetComponent<Image> ().enabled);
		// Three stars pay 300 + 100 × 3 = 600 coins.
		Assert.Equal (600, UserPrefs.totalCoins);
		Assert.Equal ("600", Find ("TotalCash").GetComponent<Text> ().text);
		Assert.Equal (4, PlayerPrefs.GetInt ("unlockLevels0"));
		// Next moves to level 3 and starts its preview.
		Call ("LevelComplete(Clone)", "onNextBtnClick");
		Frames (3);
		Assert.Equal (3, UserPrefs.currentLevel);
		Assert.Null (Find ("LevelComplete(Clone)"));
		Assert.True (PreviewingLevels.isPreviewRunning);
	}

	[Theory]
	[InlineData ("onHomeBtnClick", 4, "MenuScene", 3, false)]
	[InlineData ("onUpgradeBtnClick", 4, "MenuScene", 3, false)]
	[InlineData ("onRetryBtnClick", 4, "phoenix_env", 3, false)]
	[InlineData ("onSkipBtnClick", 5, "phoenix_env", 4, false)]
	[InlineData ("onSkipBtnClick", 4, "phoenix_env", 3, true)]
	[InlineData ("onCloseBtnClick", 4, "phoenix_env", 3, false)]
	public void LevelFailButtons (string button, int unlocked, string scene, int level, bool lockedPopup)
	{
		// With music off, the main source must be muted after the button while the run sound stays
		// audible, and time runs again in each case.
		UserPrefs.unlockLevelsArrays [0] = unlocked;
		UserPrefs.isMusic = false;
		Play (3);
		Call ("Manager", "LevelFail");
		Frames (1);
		// The HUD hides a frame after the fail, and by 2.1 s time is stopped with the fail panel
		// up.
		Assert.Equal (0f, HudAlpha);
		Seconds (2.1f);
		Assert.Equal (0f, Time.timeScale);
		Call ("LevelFail(Clone)", button);
		Frames (3);
		Assert.Equal (scene, Application.loadedLevelName);
		Assert.Equal (level, UserPrefs.currentLevel);
		// Skip reaches level 4 only when the unlocked count is 5; with 4 it opens the locked-level
		// popup, keeps the fail panel and stays on level 3.
		Assert.Equal (lockedPopup, Find ("LockedLevelSkip(Clone)") != null);
		Assert.Equal (lockedPopup, Find ("LevelFail(Clone)") != null);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (SingeltonBase<SoundManager>.Instance.GetComponent<AudioSource> ().mute);
		Assert.False (SingeltonBase<SoundManager>.Instance.runSoundSource.mute);
	}

	[Fact]
	public void QuestCompleteButtons ()
	{
		Play (3);
		// The quest panel is opened straight from its prefab path, with the share image opaque.
		Game.Run ("open uGUIMenus/QuestComplete");
		Frames (1);
		Assert.Equal (1f, Find ("img_Share").GetComponent<CanvasGroup> ().alpha);
		Call ("btn_Facebook", "OnBtnClick");
		Assert.True (UserPrefs.isFbFan);
		Call ("btn_Twitter", "OnBtnClick");
		Assert.True (UserPrefs.isTwitterAnnouncer);
		Call ("btn_Resume", "OnBtnClick");
		Frames (1);
		Assert.Null (Find ("QuestComplete(Clone)"));
		Assert.Equal (GameManager.GameState.GAMEPLAY, State);
	}

	[Fact]
	public void DeathOpensTheRevivalPopupAndAnAdRevives ()
	{
		Play (3);
		// Losing more than full health opens the revival popup within a frame, stops time, removes
		// the joystick and plays the land death.
		Hud.reduceHealth (1.1f);
		Frames (1);
		Assert.NotNull (Find ("PlayerRevivalMenu(Clone)"));
		Assert.True (PlayerRevivalListener.isRevivalPopUpCalled);
		Assert.Equal (0f, Time.timeScale);
		Assert.Null (Find ("Joystick"));
		Assert.True (Dragon.GetComponent<Animator> ().GetBool (Constants.DragonAnimation.landDeath));
		// The ad revive closes the popup, brings back the joystick and full health, clears the
		// flag and plays revive; dying again and choosing start over reloads with sounds unmuted.
		Call ("PlayerRevivalMenu(Clone)", "AdBasedRevivePlayer");
		Frames (1);
		Assert.Null (Find ("PlayerRevivalMenu(Clone)"));
		Assert.NotNull (Find ("Joystick"));
		Assert.Equal (1f, Hud.playerHealthBar.fillAmount);
		Assert.False (PlayerRevivalListener.isRevivalPopUpCalled);
		Assert.True (Dragon.GetComponent<Animator> ().GetBool (Constants.DragonAnimation.revive));
		Hud.reduceHealth (1.1f);
		Frames (1);
		Call ("PlayerRevivalMenu(Clone)", "StartOver");
		Frames (3);
		Assert.False (SingeltonBase<SoundManager>.Instance.GetComponent<AudioSource> ().mute);
		Assert.False (SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.mute);
	}

	[Fact]
	public void ScorePanelShowsAndHidesAfterTwoSeconds ()
	{
		Play (3);
		CanvasGroup panel = Find ("ScorePanel").GetComponent<CanvasGroup> ();
		Assert.Equal (0f, panel.alpha);
		// The panel is still opaque at 1.9 s and hidden at 2.1 s, so it hides about two seconds
		// after HideScore.
		Call ("ScorePanel", "showEventPanel");
		Call ("ScorePanel", "HideScore");
		Seconds (1.9f);
		Assert.Equal (1f, panel.alpha);
		Seconds (0.2f);
		Assert.Equal (0f, panel.alpha);
	}

	// Nothing in the game calls the allies' follow and flee: driven here as their owner would.
	[Fact]
	public void NpcsWanderFollowFleeWalkAndWakeNearThePlayer ()
	{
		Play (3);
		NPCAlly ally = Find ("NPCAlly").GetComponent<NPCAlly> ();
		Assert.True (ally.GetComponent<Animator> ().enabled);
		// getPlayer starts locomotion and moves the ally within one frame.
		ally.getPlayer ();
		Vector3 p = ally.transform.position;
		Frames (1);
		Assert.True (ally.getNPCAnimation ().currentAnimationEquals ("IsLocomotion"));
		Assert.NotEqual (p, ally.transform.position);
		ally.followPlayer ();
		ally.goAway ();
		NPCQuest quest = Find ("NPCQuest").GetComponent<NPCQuest> ();
		Assert.True (quest.getNPCAnimation ().currentAnimationEquals ("IsLocomotion"));
		// The quest NPC walks, then is idle 3 s later.
		Seconds (3);
		Assert.True (quest.getNPCAnimation ().currentAnimationEquals ("IsIdle"));

		NPCHealth health = new NPCHealth (100);
		// A reduction equal to the whole health counts as death.
		health.reduceHealth (100);
		Assert.True (health.getDeathStatus ());
	}

	// Nothing in the game calls Player's joystick walking: driven here as its owner would.
	[Fact]
	public void JoystickWalksThePlayer ()
	{
		Play (3);
		GameObject walker = Find ("Walker");
		Vector3 start = walker.transform.position;
		Call ("Walker", "InitializeJoystick");
		Call ("Walker", "InitializeComponents");
		Call ("Walker", "IntializeParamters", "5");
		// With the joystick up and right, one navigation step moves the walker forward in z, keeps
		// its height and turns it to a positive yaw.
		Game.Run ("joystick 1 1");
		Call ("Walker", "NavigatePlayer");
		Assert.True (walker.transform.position.z > start.z);
		Assert.Equal (start.y, walker.transform.position.y);
		Assert.True (walker.transform.eulerAngles.y > 0);
	}

	// Nothing in the game queues an enemy: driven here as its owner would.
	[Fact]
	public void QueuedEnemiesRespawnAfterTenSecondsWhereEachWasSaved ()
	{
		Play (3);
		for (int x = 5; x <= 10; x += 5) {
			// Each JSON saves a position at x 5 or 10, z 5, with rotation w 1, the identity.
			Call ("SpawnManager", "saveEnemyTransform", "{\"enemyPosition\":{\"x\":" + x + ",\"y\":0,\"z\":5},\"enemyRotation\":{\"w\":1}}");
		}
		// Nothing respawns before 10 s; by 10.1 s a shark stands at each saved x.
		Seconds (9.9f);
		Assert.Null (Find ("Shark(Clone)"));
		Seconds (0.2f);
		// Sharks are found through their BoxCollider and sorted by x, so the search order doesn't
		// matter.
		Assert.Equal (new[] { 5f, 10f }, Object.FindObjectsOfType<BoxCollider> ().Where (c => c.name == "Shark(Clone)").Select (c => c.transform.position.x).OrderBy (x => x));
	}

	[Theory]
	[InlineData ("Fly", "enter", "Walk")]
	[InlineData ("Fly", "exit", "Idle")]
	[InlineData ("Idle", "enter", "jumpClawsAttack")]
	[InlineData ("Idle", "exit", "Idle")]
	[InlineData ("Walk", "enter", "glide")]
	[InlineData ("Glide", "enter", "Takeoff")]
	[InlineData ("TakeOff", "enter", "WalkBeakAttack")]
	[InlineData ("Landing", "enter", "fly")]
	[InlineData ("LandAttack", "enter", "firebreath")]
	[InlineData ("LandBreath", "enter", "landing")]
	[InlineData ("FireBreath", "enter", "Idle")]
	[InlineData ("AirDeath", "enter", "deathAirToFall")]
	[InlineData ("AirDeath", "exit", "deathAirToFall")]
	[InlineData ("UndoDeathAir", "enter", "fly")]
	[InlineData ("Revive", "exit", "death")]
	public void StateBehavioursResetTheirParameters (string behaviour, string phase, string parameter)
	{
		// A fresh Animator on a bare object, with only this parameter set to true, isolates the
		// behaviour: the given phase must set it back to false.
		Animator animator = new GameObject ("Model").AddComponent<Animator> ();
		animator.SetBool (parameter, true);
		Game.Run ("state " + behaviour + " " + phase + " Model");
		Assert.False (animator.GetBool (parameter));
	}

	[Theory]
	[InlineData (Variables.ModeType.CAREERMODE, "LevelFail(Clone)", GameManager.GameState.TIMEOVER)]
	[InlineData (Variables.ModeType.FREEMODE, "LevelComplete(Clone)", GameManager.GameState.LEVELCOMPLETE)]
	public void TimerEndFailsACareerLevelAndCompletesFreeMode (Variables.ModeType mode, string panel, GameManager.GameState state)
	{
		UserPrefs.isRatesUS = true;
		// The timer runs out between 60.5 and 61.5 s: a career level fails as time-over, free mode
		// completes.
		Play (2, mode == Variables.ModeType.FREEMODE);
		Seconds (60.5f);
		Assert.Null (Find (panel));
		Seconds (1);
		Assert.NotNull (Find (panel));
		Assert.Equal (state, State);
	}

	[Theory]
	[InlineData (2, 3, 4, true)]
	[InlineData (1, 3, 3, true)]
	[InlineData (17, 18, 18, false)]
	public void CompletingTheHighestUnlockedLevelUnlocksTheNextUpToTheLast (int level, int unlocked, int after, bool nextShown)
	{
		// Only finishing the highest open level, one below the unlocked count, raises it: 2 with 3
		// gives 4, 1 with 3 stays 3, and 17 with 18 stays 18 with Next disabled.
		UserPrefs.unlockLevelsArrays [0] = unlocked;
		Play (level);
		Call ("Manager", "LevelCompleted");
		Frames (2);
		Assert.Equal (after, UserPrefs.unlockLevelsArrays [0]);
		Assert.Equal (nextShown, Find ("btnNext").GetComponent<Button> ().interactable);
	}

	[Theory]
	[InlineData (10, 3)]
	[InlineData (25, 2)]
	[InlineData (45, 1)]
	public void StarsAndRewardGoByTheTimeLeft (float elapsed, int stars)
	{
		Play (2);
		// Stars drop as time passes: 10 s gives 3, 25 s gives 2, 45 s gives 1; the reward is 300 +
		// 100 × stars, e.g. 500 for two.
		Seconds (elapsed);
		Call ("Manager", "LevelCompleted");
		Frames (1);
		Assert.Equal (stars > 1, Find ("MiddleStar").GetComponent<Image> ().enabled);
		Assert.Equal (stars > 2, Find ("RightStar").GetComponent<Image> ().enabled);
		Assert.Equal (300 + 100 * stars, UserPrefs.totalCoins);
		Assert.Equal ((300 + 100 * stars).ToString (), Find ("LevelReward").GetComponent<Text> ().text);
	}

	[Theory]
	[InlineData (Variables.ModeType.CAREERMODE, true)]
	[InlineData (Variables.ModeType.FREEMODE, false)]
	public void KillingTheLevelsTargetCountCompletesACareerLevel (Variables.ModeType mode, bool completes)
	{
		Play (17, mode == Variables.ModeType.FREEMODE);
		// Level 17 needs 12 kills: eleven LandAttack hits leave it running, and the twelfth
		// completes it in career mode but not in free mode.
		EnemyHealthController[] targets = Object.FindObjectsOfType<EnemyHealthController> ();
		for (int i = 0; i < 11; i++) {
			targets [i].reduceHealth (Variables.DamageType.LandAttack);
		}
		Frames (1);
		Assert.Null (Find ("LevelComplete(Clone)"));
		targets [11].reduceHealth (Variables.DamageType.LandAttack);
		Frames (1);
		Assert.Equal (completes, Find ("LevelComplete(Clone)") != null);
	}

	[Theory]
	[InlineData (499, 3)]
	[InlineData (500, 4)]
	public void LevelFailSkipMovesOnOnlyWhenTheLockedLevelIsPaid (int coins, int level)
	{
		// Skipping to locked level 4 costs 500 coins: 499 keeps level 3, while 500 moves to 4 and
		// unlocks up to 5.
		UserPrefs.totalCoins = coins;
		UserPrefs.unlockLevelsArrays [0] = 4;
		Play (3);
		Call ("Manager", "LevelFail");
		Frames (1);
		Call ("LevelFail(Clone)", "onSkipBtnClick");
		Call ("LockedLevelSkip(Clone)", "OnCoinsBtnClick");
		Assert.Equal (level, UserPrefs.currentLevel);
		Assert.Equal (level + 1, UserPrefs.unlockLevelsArrays [0]);
	}

	[Fact]
	public void TopSpeedPays25CoinsOncePerGallop ()
	{
		Play (3);
		// Holding 13.9 through 50 frames of fast run pays 25 coins once; dropping to 10 and
		// reaching it again pays another 25, saved as 50.
		Riding.translateSpeed = 13.9f;
		Call ("Hud", "onFastRunBtnDown");
		Frames (50);
		Assert.Equal (25, UserPrefs.totalCoins);
		Call ("Hud", "onFastRunBtnUp");
		Riding.translateSpeed = 10;
		Frames (1);
		Call ("Hud", "onFastRunBtnDown");
		Riding.translateSpeed = 13.9f;
		Frames (1);
		Assert.Equal (50, PlayerPrefs.GetInt ("totalCoins"));
	}
}
