/*
 * Registers the menu scene as MenuScene with BuildScene as its builder, plus fill callbacks for
 * the uGUIMenus prefabs, the Referrer prefab and a fire explosion effect. BuildScene puts the
 * game's managers on a single Managers object and fills SoundManager's clip and source fields by
 * reflection. It also hands MenuManager four loaded menu prefabs and places three selectable
 * players with matching camera viewpoints. Referrer is public so that the gameplay scene builds
 * its Referrer object the same way, while Stars and Set are shared by several prefab fills.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The menu scene and the prefabs its scripts load, as the editor would have them.
public static class MenuScene
{
	public static void Register ()
	{
		// Scene number 1; Game.Main loads MenuScene by name right after Register.
		StandIn.RegisterScene ("MenuScene", 1, BuildScene);
		Build.Prefab ("uGUIMenus/ModeSelectionMenu", "ModeSelectionMenu", m => {
			m.AddComponent<ModeSelectionListener> ();
			Build.Text (m, "Title", "Select Mode");
		});
		Build.Prefab ("uGUIMenus/MainMenu", "MainMenu", m => {
			Build.Text (m, "Title", "Levels");
			Build.Text (m, "TotalCoins").gameObject.tag = "TotalCoins";
			LevelSelectionMenuListener levels = m.AddComponent<LevelSelectionMenuListener> ();
			levels.glowImage = Build.Image (m, "Glow");
			// One button per level of an episode, named Level1 upward, each with a Lock image
			// child; Constants.levelsPerEpisode sets the array length.
			levels.levelButtons = new Button[Constants.levelsPerEpisode];
			for (int i = 0; i < levels.levelButtons.Length; i++) {
				levels.levelButtons [i] = Build.Button (m, "Level" + (i + 1));
				Build.Image (levels.levelButtons [i].gameObject, "Lock");
			}
			m.AddComponent<MainMenuListener> ();
		});
		Build.Prefab ("uGUIMenus/PlayerSelectionMenu", "PlayerSelectionMenu", m => {
			PlayerBuyController buy = m.AddComponent<PlayerBuyController> ();
			buy.buyPanel = Build.Obj ("BuyPanel", m);
			buy.priceText = Build.Text (buy.buyPanel, "Price");
			buy.totalCoinsText = Build.Text (m, "Coins");
			buy.speedText = Build.Text (m, "Speed");
			buy.staminaText = Build.Text (m, "Stamina");
			buy.jumpText = Build.Text (m, "Jump");
			// PlayerChoiceHandler is given the same PlayerBuyController instance that was added
			// above, not a new one.
			m.AddComponent<PlayerChoiceHandler> ().buyController = buy;
		});
		Build.Prefab ("uGUIMenus/Loading", "Loading", m => Build.Text (m, "Title", "Loading..."));
		Build.Prefab ("uGUIMenus/LevelObjective", "LevelObjective", m => {
			LevelObjectiveListener l = m.AddComponent<LevelObjectiveListener> ();
			l.MissionText = Build.Text (m, "MissionText");
			l.MissionText2 = Build.Text (m, "MissionText2");
			l.PanelAnimator = m.AddComponent<Animator> ();
		});
		Build.Prefab ("uGUIMenus/LevelSettings", "LevelSettings", m => {
			foreach (string name in new[] { "SoundToggle", "MusicToggle", "RecordingToggle", "btn_Cancel" }) {
				Build.Button (m, name).gameObject.AddComponent<LevelSettingsListener> ();
			}
			// FindChild looks up children of m by name; the loop above has just created both
			// buttons under m, so both lookups find them.
			m.transform.FindChild ("SoundToggle").gameObject.tag = "btnSound";
			m.transform.FindChild ("MusicToggle").gameObject.tag = "btnMusic";
		});
		// The same Store fill backs two paths, and each load builds its own root with its own
		// StoreMenuListener.
		Build.Prefab ("uGUIMenus/StoreMenu", "StoreMenu", Store);
		Build.Prefab ("Menus/StoreMenu", "StoreMenu", Store);
		Build.Prefab ("uGUIMenus/InAppMessage", "InAppMessage", m => {
			InAppMessageListener l = m.AddComponent<InAppMessageListener> ();
			l.nothingToRestoreText = Build.Text (m, "NothingToRestore", "Nothing to restore");
			l.somethingToRestoreText = Build.Text (m, "SomethingToRestore", "Purchases restored");
		});
		Build.Prefab ("uGUIMenus/LevelThankyou", "LevelThankyou", m => {
			LevelThankyouListener l = m.AddComponent<LevelThankyouListener> ();
			l.successful_purchase_text = Build.Image (m, "PurchaseText");
			l.successul_unlocked_text = Build.Image (m, "UnlockedText");
		});
		Build.Prefab ("uGUIMenus/PurchaseConfirmation", "PurchaseConfirmation", m => m.AddComponent<PurchaseConfirmationListener> ());
		Build.Prefab ("uGUIMenus/LevelOutOfCoins", "LevelOutOfCoins", m => m.AddComponent<LevelOutofCoinsListener> ().buy_price = Build.Text (m, "BuyPrice"));
		Build.Prefab ("uGUIMenus/OutOfCoinsMenu", "OutOfCoinsMenu", m => m.AddComponent<OutOfCoinsMenuListener> ());
		Build.Prefab ("uGUIMenus/LockedLevelSkip", "LockedLevelSkip", m => m.AddComponent<LockedLevelSkipListener> ());
		Build.Prefab ("uGUIMenus/SuccessMessage", "SuccessMessage", m => m.AddComponent<SuccessMessageListener> ().messageText = Build.Text (m, "Message"));
		Build.Prefab ("uGUIMenus/RateUsConfirmation", "RateUsConfirmation", m => m.AddComponent<RateUsConfirmationListener> ());
		Build.Prefab ("uGUIMenus/LevelRateUs", "LevelRateUs", m => {
			// The stars are created active, then each Image in the panel is disabled, so the five
			// objects stay active but draw nothing. The panel itself has no Image, so only the
			// stars are affected.
			GameObject stars = Stars (m, "StarsPanel", true);
			stars.tag = "StarsPanel";
			foreach (Image i in stars.GetComponentsInChildren<Image> ()) {
				i.enabled = false;
			}
			GameObject low = Build.Text (m, "LowFeedback", "Thanks for your feedback").gameObject;
			low.SetActive (false);
			LevelRateUsListener l = m.AddComponent<LevelRateUsListener> ();
			// Both listener fields are non-public and set by reflection: rateUsObjects holds the
			// star panel and the btn_Later button, and lowFeedbackText holds the hidden feedback
			// text.
			Set (l, "rateUsObjects", new[] { stars, Build.Button (m, "btn_Later").gameObject });
			Set (l, "lowFeedbackText", low);
		});
		Build.Prefab ("uGUIMenus/RateUs", "RateUs", m => {
			// Five buttons, Star1 to Star5, each with its own RateUsContoller.
			for (int i = 1; i <= 5; i++) {
				Build.Button (m, "Star" + i).gameObject.AddComponent<RateUsContoller> ();
			}
			// FilledStars start hidden and EmptyStars start shown, with five images each.
			Stars (m, "FilledStars", false);
			Stars (m, "EmptyStars", true);
		});
		Build.Prefab ("Referrer", "Referrer", Referrer);
		Build.Prefab ("Effects/FireExplosion", null, m => {
			m.AddComponent<ParticleSystem> ();
			m.AddComponent<DestroyParticles> ();
		});
	}

	static void BuildScene ()
	{
		GameObject managers = Build.Obj ("Managers");
		managers.AddComponent<GameManager> ();
		managers.AddComponent<AudioSource> ();
		SoundManager sound = managers.AddComponent<SoundManager> ();
		sound.isDualSound = true;
		// Every public field of SoundManager typed AudioClip gets a clip named after the field.
		// Every AudioSource field gets a child of Managers, named after the field, with its own
		// AudioSource. Fields of other types are left as they are.
		foreach (FieldInfo f in typeof(SoundManager).GetFields ()) {
			if (f.FieldType == typeof(AudioClip)) {
				f.SetValue (sound, Build.Clip (f.Name));
			} else if (f.FieldType == typeof(AudioSource)) {
				f.SetValue (sound, Build.Obj (f.Name, managers).AddComponent<AudioSource> ());
			}
		}
		MenuManager menus = managers.AddComponent<MenuManager> ();
		// The four slots match the four names, so index 0 is ModeSelectionMenu and index 3 is
		// Loading.
		menus.MenusArray = new GameObject[4];
		string[] names = { "ModeSelectionMenu", "MainMenu", "PlayerSelectionMenu", "Loading" };
		for (int i = 0; i < names.Length; i++) {
			menus.MenusArray [i] = (GameObject)Resources.Load ("uGUIMenus/" + names [i]);
		}
		managers.AddComponent<RewardManager> ();
		managers.AddComponent<AdsManager> ();
		managers.AddComponent<StoreManager> ();
		GameObject background = Build.Image (managers, "Background").gameObject;
		background.SetActive (false);
		managers.AddComponent<SubMenuManager> ().background = background;
		managers.AddComponent<GAManager> ();
		managers.AddComponent<UnityAdsExample> ();
		Referrer (Build.Obj ("Referrer", null, "Referrer"));
		Build.Obj ("ParticlesPosition");
		GameObject players = Build.Obj (Constants.MenuPlayers);
		GameObject views = Build.Obj (Constants.HorseViewPoints);
		// Four root images, img1 to img4, each with a sprite of the same name and its own
		// tempScript holding four new 256x256 textures, sixteen textures in all.
		for (int i = 1; i <= 4; i++) {
			Image image = Build.Image (null, "img" + i);
			image.sprite = Build.Sprite ("img" + i);
			tempScript temp = image.gameObject.AddComponent<tempScript> ();
			temp.img1 = new Texture2D (256, 256);
			temp.img2 = new Texture2D (256, 256);
			temp.img3 = new Texture2D (256, 256);
			temp.img4 = new Texture2D (256, 256);
		}
		// A 3D text (its renderer) whose fade an animation event calls (call FadingText FadeOut).
		GameObject fading = Build.Obj ("FadingText");
		fading.AddComponent<Renderer> ();
		fading.AddComponent<fadeOutText> ();
		GameObject camera = Build.Obj ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		PlayerSelectionCamera selection = camera.AddComponent<PlayerSelectionCamera> ();
		selection.targets = new Transform[3];
		selection.positions = new Transform[3];
		// Player i+1 stands at x 5i, and its view sits 2 up and 6 behind it: Player2 at (5, 0, 0),
		// View2 at (5, 2, -6). targets and positions share indices.
		for (int i = 0; i < 3; i++) {
			selection.targets [i] = Build.Obj ("Player" + (i + 1), players).transform;
			selection.targets [i].position = new Vector3 (i * 5, 0, 0);
			selection.positions [i] = Build.Obj ("View" + (i + 1), views).transform;
			selection.positions [i].position = new Vector3 (i * 5, 2, -6);
		}
	}

	static void Store (GameObject m)
	{
		m.AddComponent<StoreMenuListener> ().coinsText = Build.Text (m, "Coins");
	}

	public static void Referrer (GameObject r)
	{
		// The sprites go in the order sound-on, sound-off, music-on, music-off, at indices 0 to 3.
		r.AddComponent<ReferenceScript> ().sprites = new[] { Build.Sprite ("sound-on"), Build.Sprite ("sound-off"), Build.Sprite ("music-on"), Build.Sprite ("music-off") };
		r.AddComponent<FadeInOut> ();
	}

	// A panel of five stars named Image1..Image5, shown or hidden.
	static GameObject Stars (GameObject parent, string name, bool shown)
	{
		GameObject panel = Build.Obj (name, parent);
		for (int i = 1; i <= 5; i++) {
			// SetActive(shown) applies to each star, not to the panel, which stays active.
			Build.Image (panel, "Image" + i).gameObject.SetActive (shown);
		}
		return panel;
	}

	static void Set (object target, string field, object value)
	{
		// The same reflection write as in GameplayScene: the field must be a non-public instance
		// field declared on the target's own runtime type, or GetField returns null and the call
		// throws.
		target.GetType ().GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (target, value);
	}
}
