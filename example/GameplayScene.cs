/*
 * Registers the gameplay scene as phoenix_env with BuildScene as its builder, together with fill
 * callbacks for the prefabs under Players, Enemies and uGUIMenus. BuildScene lays out the HUD, the
 * managers, the camera, the ground, the enemies, the obstacles and the NPCs at fixed positions,
 * and wires component fields to the objects it creates. The private helpers below build the
 * repeated pieces. BuildScene and the Dragon fill fetch Players/Dragon1..3, Players/FireBall and
 * Enemies/Shark through Resources.Load from the paths registered here, and Game.Main calls
 * Register before any load. The names set here are what Game's commands pass to GameObject.Find.
 */
using System.Reflection;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;

// The gameplay scene and the prefabs its scripts load, as the editor would have them.
public static class GameplayScene
{
	/// <summary>
	/// Only registers the scene builder and the fill callbacks; none of the closures passed to
	/// Build.Prefab run during this call.
	/// </summary>
	public static void Register ()
	{
		StandIn.RegisterScene ("phoenix_env", 2, BuildScene);
		// A trigger sphere of radius 1 on a kinematic rigidbody: it is moved by its transform
		// rather than by physics, and overlaps arrive as trigger events instead of collisions.
		Build.Prefab ("Players/FireBall", null, f => {
			f.AddComponent<FireballObject> ();
			SphereCollider sphere = f.AddComponent<SphereCollider> ();
			sphere.isTrigger = true;
			sphere.radius = 1;
			f.AddComponent<Rigidbody> ().isKinematic = true;
		});
		// Three prefabs, Players/Dragon1 to Players/Dragon3, all tagged Player and built by the
		// same Dragon fill, so they differ only in name.
		for (int i = 1; i <= 3; i++) {
			Build.Prefab ("Players/Dragon" + i, "Player", Dragon);
		}
		Build.Prefab ("Enemies/Shark", null, s => s.AddComponent<BoxCollider> ());
		Build.Prefab ("JumpTutorial", "JumpTutorial", t => Build.Text (t, "Title", "Swipe up to jump"));
		Build.Prefab ("uGUIMenus/LevelExit", "LevelExit", LevelExit);
		Build.Prefab ("uGUIMenus/LevelComplete", "LevelComplete", m => {
			LevelCompleteListener l = m.AddComponent<LevelCompleteListener> ();
			l.btnNext = Build.Button (m, "btnNext");
			l.btn_Home = Build.Button (m, "btnHome");
			l.btn_retry = Build.Button (m, "btnRetry");
			l.TimeText = Build.Text (m, "TimeText");
			l.MaxSpeed = Build.Text (m, "MaxSpeed");
			l.LevelReward = Build.Text (m, "LevelReward");
			l.TotalCash = Build.Text (m, "TotalCash");
			l.LeftStar = Build.Image (m, "LeftStar");
			l.MiddleStar = Build.Image (m, "MiddleStar");
			l.RightStar = Build.Image (m, "RightStar");
		});
		Build.Prefab ("uGUIMenus/LevelFail", "LevelFail", m => {
			m.AddComponent<LevelFailListener> ();
			Build.Text (m, "Title", "Time over");
		});
		Build.Prefab ("uGUIMenus/PlayerRevivalMenu", "PlayerRevivalMenu", m => {
			m.AddComponent<PlayerRevivalListener> ();
			Build.Text (m, "Title", "Revive?");
		});
		Build.Prefab ("uGUIMenus/QuestComplete", "QuestComplete", m => {
			// Each of the six buttons gets its own CanvasGroup and its own QuestCompleteListener,
			// so the prefab carries six listener instances, one per button, and none on the root.
			foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home", "btn_Facebook", "btn_Twitter", "btn_Everyplay" }) {
				GameObject b = Build.Button (m, name).gameObject;
				b.AddComponent<CanvasGroup> ();
				b.AddComponent<QuestCompleteListener> ();
			}
			Build.Image (m, "img_Share").gameObject.AddComponent<CanvasGroup> ().alpha = 0;
		});
	}

	static void BuildScene ()
	{
		// The HUD is built first because the PreviewingLevels popups below are created as its
		// children.
		GameObject hud = Hud ();
		GameObject preview = Build.Obj ("PreviewCanvas");
		preview.AddComponent<PreviewCanvas> ();
		Build.Button (preview, "btn_Skip").gameObject.AddComponent<SkipButton> ();
		Build.Obj ("Joystick", null, "Joystick").AddComponent<EasyMobileJoystick> ();
		GameObject spawns = Build.Obj ("SpawnPositions", null, "spawnPositions");
		// One spawn point per level, each 10 units further back and all at height 10: Level1 at z
		// -50, Level2 at z -60, Level3 at z -70.
		for (int i = 0; i < Constants.NUMBER_OF_LEVELS; i++) {
			Build.Obj ("Level" + (i + 1), spawns).transform.position = new Vector3 (0, 10, -50 - 10 * i);
		}
		Build.Obj ("spawnpos", spawns).transform.position = new Vector3 (0, 1, -40);

		GameObject manager = Build.Obj ("Manager", null, "Manager");
		manager.AddComponent<Refrences> ();
		manager.AddComponent<FadeInOut> ();
		PreviewingLevels previewing = manager.AddComponent<PreviewingLevels> ();
		previewing.TapToFirePopup = Build.Text (hud, "TapToFirePopup", "Tap to fire").gameObject;
		previewing.fireBreathPopup = Build.Text (hud, "FireBreathPopup", "Land and attack").gameObject;
		previewing.glideAttackPopUp = Build.Text (hud, "GlideAttackPopUp", "Double tap to grab").gameObject;
		manager.AddComponent<GameOverManager> ();
		manager.AddComponent<StarsPerLevel> ();
		manager.AddComponent<PauseResume> ();
		PlayerSpawnManager spawner = manager.AddComponent<PlayerSpawnManager> ();
		// Index i holds the prefab loaded from Players/Dragon(i+1): index 0 is Dragon1 and index 2
		// is Dragon3.
		spawner.players = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			spawner.players [i] = (GameObject)Resources.Load ("Players/Dragon" + (i + 1));
		}
		manager.AddComponent<NPCManager> ();
		// Uses MenuScene's public Referrer fill, so this scene's Referrer object gets the same
		// four sound and music sprites and the same FadeInOut as the menu's.
		MenuScene.Referrer (Build.Obj ("Referrer", null, "Referrer"));
		Build.Obj ("ParticlesPosition");

		GameObject camera = Build.Obj ("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3 (0, 15, -65);
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollow> ();
		camera.AddComponent<CameraPositionController> ();
		// A centre at y -1 with a height of 2 puts the ground's top face at y 0, where the
		// 2-unit-high enemies centred at y 1 rest.
		Box ("Ground", "ground", new Vector3 (0, -1, 0), new Vector3 (4000, 2, 4000), false);

		// Skeleton is the only monster. Its collider is a trigger, and it gets the AI, the
		// detection sphere and the kinematic rigidbody; the Archer gets only the grab trigger.
		Enemy ("Skeleton", "Monster", new Vector3 (-30, 1, 0), true);
		Enemy ("Archer", "Archer", new Vector3 (-40, 1, 0), false);
		// Enough targets for the level that needs the most kills.
		for (int i = 0; i < 9; i++) {
			// Barrel1 to Barrel4 (i 0..3) stand at z 0 and Barrel5 to Barrel9 at z 20, spaced 3
			// units along -x from x -50 to x -74.
			Enemy ("Barrel" + (i + 1), "WoodenBox", new Vector3 (-50 - 3 * i, 1, i < 4 ? 0 : 20), false);
		}
		GameObject human = Enemy ("Human", "NormalHuman", new Vector3 (-70, 1, 0), false);
		Build.Obj ("DragonPickUpTrigger", human);
		// The human carries a DragonPickUpTrigger child and its own AIRig but no RayTrigger, since
		// Enemy adds that only for monsters and for the Archer tag.
		Build.Obj ("AIRig", human).AddComponent<AIRig> ();

		Box ("AIHorse", "AIHorses", new Vector3 (30, 1, 0), Vector3.one, false).AddComponent<Animator> ();
		Box ("Hurdle", "JumpObstacle", new Vector3 (40, 1, 0), Vector3.one, false).AddComponent<Rigidbody> ().isKinematic = true;
		Box ("Water", "Water", new Vector3 (50, 0, 0), new Vector3 (5, 1, 5), false);
		Box ("WrongWayGate", null, new Vector3 (60, 5, 0), new Vector3 (5, 10, 1), true).AddComponent<WrongWay> ();
		Box ("OuterWall", "OuterWall", new Vector3 (70, 5, 0), new Vector3 (1, 10, 5), true);
		Box ("InnerWall", "InnerWall", new Vector3 (80, 5, 0), new Vector3 (1, 10, 5), true);
		Box ("HorseStable", null, new Vector3 (90, 1, 0), new Vector3 (5, 2, 5), true).AddComponent<HorseStable> ();
		// Asleep (animator off) until NPCManager wakes those near the player.
		NPCAlly ally = Npc<NPCAlly> ("NPCAlly", new Vector3 (20, 1, -100));
		ally.setParameters (2, 4, 6, 1);
		ally.useAnimator (true);
		Npc<NPCQuest> ("NPCQuest", new Vector3 (30, 1, -100)).setParameters (1, 3);
		GameObject walker = Build.Obj ("Walker");
		walker.AddComponent<CharacterController> ();
		walker.AddComponent<Animator> ();
		walker.AddComponent<Player> ();
		walker.AddComponent<PlayerPosition> ();
		Build.Obj ("SpawnManager").AddComponent<SpawnManager> ().shark = (GameObject)Resources.Load ("Enemies/Shark");
		GameObject calibration = Build.Obj ("CalibrationPanel");
		calibration.AddComponent<CalibrationMenuListener> ().calibrationText = Build.Text (calibration, "CalibrationText", "Hold the device level");
	}

	// The HUD; its buttons call EventHandler on this object (call Hud OnPauseClick, OnFireClick...).
	static GameObject Hud ()
	{
		GameObject hud = Build.Obj ("Hud", null, "Hud");
		hud.AddComponent<CanvasGroup> ();
		EventHandler h = hud.AddComponent<EventHandler> ();
		h.enemyImages = new[] { Build.Sprite ("Skeleton"), Build.Sprite ("Red_monster"), Build.Sprite ("Enemy_Dragon"), Build.Sprite ("Enemy") };
		h.levelTimer = Build.Text (hud, "LevelTimer");
		Build.Text (hud, "FPS").gameObject.AddComponent<CSharpFPS> ();
		// LoadingImage is built with no parent, so it sits at the scene root, not under Hud; its
		// LoadingText child goes under it.
		h.LoadingImage = Build.Image (null, "LoadingImage").gameObject;
		Build.Text (h.LoadingImage, "LoadingText", "Loading...");
		h.staminaBar = Build.Image (hud, "StaminaBar");
		h.speedBar = Build.Image (hud, "SpeedBar");
		h.playerHealthBar = Build.Image (hud, "PlayerHealthBar");
		h.landAttackBtn = Build.Button (hud, "btn_LandAttack").gameObject;
		h.originalSpeed = 10;
		// The two enemy bars are children of this panel, so its CanvasGroup's alpha covers both of
		// them.
		h.enemyHealthPanel = Build.Obj ("EnemyHealthPanel", hud).AddComponent<CanvasGroup> ();
		h.enemyHealthBar = Build.Image (h.enemyHealthPanel.gameObject, "EnemyHealthBar");
		h.enemyHealthBarBG = Build.Image (h.enemyHealthPanel.gameObject, "EnemyHealthBarBG");
		GameObject score = Build.Obj ("ScorePanel", hud);
		ScoreEventManager s = score.AddComponent<ScoreEventManager> ();
		s.eventCanvasGroup = score.AddComponent<CanvasGroup> ();
		s.eventText = Build.Text (score, "EventText");
		Build.Obj ("Controls", hud).AddComponent<PlayerControlHandler> ();
		return hud;
	}

	static void Dragon (GameObject d)
	{
		// Builds one complete dragon; Register uses this same fill for Dragon1, Dragon2 and
		// Dragon3.
		d.AddComponent<Rigidbody> ();
		d.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 4);
		// The Animator goes on before DragonAnimationCotroller, whose Awake reads
		// GetComponent<Animator>. Unity runs Awake inside AddComponent on an active object, so the
		// reverse order would leave its animator field null.
		d.AddComponent<Animator> ();
		DragonAnimationCotroller anim = d.AddComponent<DragonAnimationCotroller> ();
		DragonController dragon = d.AddComponent<DragonController> ();
		// DragonController and TapControl share the single DragonAnimationCotroller added above,
		// and TapControl gets this same DragonController.
		dragon.ModelAnimationController = anim;
		TapControl tap = d.AddComponent<TapControl> ();
		tap.FireBall = (GameObject)Resources.Load ("Players/FireBall");
		// Child points in local space along the dragon's z axis: FirePosition 4 ahead,
		// NeckPosition 1 up and 2 ahead, firePos 30 ahead.
		tap.FirePosition = Point (d, "FirePosition", new Vector3 (0, 0, 4));
		tap.NeckPosition = Point (d, "NeckPosition", new Vector3 (0, 1, 2));
		tap.firePos = Point (d, "firePos", new Vector3 (0, 0, 30));
		tap.dragonAnimationController = anim;
		tap.dragonController = dragon;
		PlayerAttackController attack = d.AddComponent<PlayerAttackController> ();
		attack.fireBallAfterEffect = Particle (d, "FireBallAfterEffect");
		attack.fireBreath = Particle (d, "FireBreath");
		attack.fireBreath.gameObject.AddComponent<LandBreathController> ();
		attack.landAttack1Particle = Particle (d, "LandAttack1");
		attack.landAttack2Particle = Particle (d, "LandAttack2");
		attack.weaponAfterEffect = Particle (d, "WeaponAfterEffect");
		Build.Obj ("Bip001TailNub", d).AddComponent<TrailRenderer> ().enabled = false;
		PlayerController player = d.AddComponent<PlayerController> ();
		player.translateSpeed = 6;
		player.turnSpeed = 2;
		JumpOnSwipe swipe = d.AddComponent<JumpOnSwipe> ();
		swipe.MinSwipeDistance = 50;
		swipe.SwipeAllowedVariance = 100;
		d.AddComponent<HurdleHit> ();
		d.AddComponent<PlayerEffectsController> ();
		foreach (string name in new[] { "WindEffect", "RunningEffect", "WaterEffect" }) {
			Particle (d, name);
		}
		PlayerJumpSetter jumps = d.AddComponent<PlayerJumpSetter> ();
		jumps.jumpAnimators = new RuntimeAnimatorController[4];
		for (int i = 0; i < 4; i++) {
			jumps.jumpAnimators [i] = new RuntimeAnimatorController { name = "Jump" + (i + 1) };
		}
		d.AddComponent<PlayerAI> ();
		Build.Obj ("AIRig", d).AddComponent<AIRig> ();
		GameObject pickUp = Build.Obj ("PickUp", d);
		// PickUp is a trigger sphere child, so its PlayerAIPickUp sees overlaps without the sphere
		// physically blocking anything.
		pickUp.AddComponent<SphereCollider> ().isTrigger = true;
		pickUp.AddComponent<PlayerAIPickUp> ();
		d.AddComponent<AutoRotator> ();
	}

	static void LevelExit (GameObject m)
	{
		// Builds one LevelExitListener on the root plus one on each of the eight buttons, nine in
		// all, and gives every one of them the same MainPanel Animator.
		Animator panel = Build.Obj ("MainPanel", m).AddComponent<Animator> ();
		Text objective = Build.Text (m, "ObjectiveText");
		// ObjectiveText is a non-public field, so it is set through Set; only the root's listener
		// receives it.
		Set (m.AddComponent<LevelExitListener> (), "ObjectiveText", objective);
		foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home", "btn_Next", "btnCancel", "btnMusic", "btnSound", "TiltBar" }) {
			GameObject b = Build.Button (m, name).gameObject;
			// Only btnMusic and btnSound match the prefixes btnM and btnS, and each is tagged with
			// its own name. btn_Resume and the others start with btn_ and stay untagged.
			if (name.StartsWith ("btnM") || name.StartsWith ("btnS")) {
				b.tag = name;
			}
			LevelExitListener l = b.AddComponent<LevelExitListener> ();
			if (name == "TiltBar") {
				// TiltBar also gets a Scrollbar whose onValueChanged is wired, via
				// StandIn.AddCall, to the TiltSensitivityChanged method of this button's listener.
				StandIn.AddCall (b.AddComponent<Scrollbar> ().onValueChanged, l, "TiltSensitivityChanged");
			}
		}
		// Runs after the loop so that every listener exists. GetComponentsInChildren includes the
		// root itself, so the root's listener gets MainPanel too.
		foreach (LevelExitListener l in m.GetComponentsInChildren<LevelExitListener> ()) {
			l.MainPanel = panel;
		}
	}

	static GameObject Box (string name, string tag, Vector3 position, Vector3 size, bool trigger)
	{
		// A null tag leaves the object's default tag, because Build.Obj only sets a non-null tag.
		// The collider is a trigger only when trigger is true.
		GameObject go = Build.Obj (name, null, tag);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	// An enemy: health, hit effect, animator; a monster also gets its AI and detection sphere, and a
	// monster or archer a trigger above it for the double-tap grab.
	static GameObject Enemy (string name, string tag, Vector3 position, bool monster)
	{
		// Every enemy is a 1x2x1 box whose collider is a trigger exactly when monster is true.
		GameObject e = Box (name, tag, position, new Vector3 (1, 2, 1), monster);
		e.AddComponent<Animator> ();
		e.AddComponent<EnemyHealthController> ();
		e.AddComponent<FireballAfterEffect> ().hitParticle = Particle (e, "HitEffect");
		if (monster) {
			e.AddComponent<Rigidbody> ().isKinematic = true;
			e.AddComponent<MovementAI> ();
			e.AddComponent<LookTowardsPlayer> ();
			Build.Obj ("AIRig", e).AddComponent<AIRig> ();
			GameObject detection = Build.Obj ("Detection", e);
			SphereCollider sphere = detection.AddComponent<SphereCollider> ();
			sphere.isTrigger = true;
			sphere.radius = 3;
			detection.AddComponent<PlayerDetection> ();
		}
		// The choice goes by the monster flag or the Archer tag, so the Skeleton and the Archer
		// get a RayTrigger, 4 units above their centre, while the barrels and the human do not.
		if (monster || tag == "Archer") {
			GameObject ray = Build.Obj ("RayTrigger", e, "RayTrigger");
			ray.AddComponent<BoxCollider> ().isTrigger = true;
			ray.transform.localPosition = new Vector3 (0, 4, 0);
		}
		return e;
	}

	/// <summary>
	/// Returns the added NPC component so the caller can configure it, as BuildScene does with
	/// setParameters on NPCAlly and NPCQuest.
	/// </summary>
	static T Npc<T> (string name, Vector3 position) where T : NPC
	{
		GameObject n = Build.Obj (name);
		n.transform.position = position;
		n.AddComponent<BoxCollider> ();
		n.AddComponent<Rigidbody> ();
		n.AddComponent<Animator> ().enabled = false;
		return n.AddComponent<T> ();
	}

	static Transform Point (GameObject parent, string name, Vector3 localPosition)
	{
		Transform t = Build.Obj (name, parent).transform;
		t.localPosition = localPosition;
		return t;
	}

	// The game's code starts these itself with Play (), so they do not play on awake.
	static ParticleSystem Particle (GameObject parent, string name)
	{
		ParticleSystem p = Build.Obj (name, parent).AddComponent<ParticleSystem> ();
		p.playOnAwake = false;
		return p;
	}

	/// <summary>
	/// Writes a non-public instance field by name. The field must be declared on the target's
	/// runtime type itself, because private fields of base classes are not found; for a missing
	/// field GetField returns null and the call throws.
	/// </summary>
	static void Set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (target, value);
	}
}
