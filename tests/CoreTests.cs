/*
 * Checks the game-wide pieces outside the riding: the game manager's current and previous state,
 * the singletons' first-instance rule, which menu a menu-scene load builds, the store's single
 * copy, and helpers such as the FPS text, fading text, explosion effect, sprites and the JSON and
 * BSON samples. Each test starts the game or a level, drives it by calls, frames, seconds or
 * commands, then asserts on scene objects and static fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : TestBase
{
	/// <summary>
	/// Swaps the host's log sink for the list's Add, so each later log line lands in order and can
	/// be read back by index.
	/// </summary>
	static List<string> CaptureLog ()
	{
		List<string> lines = new List<string> ();
		StandIn.Log = lines.Add;
		return lines;
	}

	[Fact]
	public void StateChangeKeepsThePreviousStateAndPlaysItsSound ()
	{
		StartGame ();
		SoundManager sound = SingeltonBase<SoundManager>.Instance;
		// The game starts on the mode-selection menu, so this change records that as the previous
		// state and plays the click sound.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		Assert.Equal (GameManager.GameState.MODESELECTIONMENU, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
		// Changing to the state that is already current leaves the recorded previous state
		// untouched.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
		Assert.Equal (GameManager.GameState.MODESELECTIONMENU, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
		Assert.Same (sound.buttonClickSound, sound.gamePlayEffectsSource.lastPlayed);
	}

	[Fact]
	public void StoreOpensOnceByItsStateOrItsCaller ()
	{
		StartGame ();
		SingeltonBase<MenuManager>.Instance.OpenStore ();
		Frames (2);
		// Two frames let the store build; exactly one copy must exist, and after it is destroyed
		// exactly one is built again.
		Assert.Single (GameObject.FindGameObjectsWithTag ("StoreMenu"));
		Object.Destroy (GameObject.FindWithTag ("StoreMenu"));
		Frames (2);
		Assert.Single (GameObject.FindGameObjectsWithTag ("StoreMenu"));
	}

	[Fact]
	public void ComingBackToTheMenuBuildsTheMenuOfTheStateSetBefore ()
	{
		PlayLevel (3);
		// Setting the state before the load makes the menu scene build the player-selection menu,
		// index 2, instead of the mode-selection one, with one MenuManager and the menu music
		// playing.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);
		Game.Run ("load MenuScene");
		Assert.Single (GameObject.FindGameObjectsWithTag ("PlayerSelectionMenu"));
		Assert.Null (GameObject.FindWithTag ("ModeSelectionMenu"));
		Assert.Single (Object.FindObjectsOfType<MenuManager> ());
		Assert.Equal (2, SingeltonBase<MenuManager>.Instance.currentMenu);
		SoundManager sound = SingeltonBase<SoundManager>.Instance;
		Assert.Same (sound.menuBGSound, sound.GetComponent<AudioSource> ().clip);
	}

	[Fact]
	public void SingletonsKeepTheFirstInstance ()
	{
		StartGame ();
		GameManager first = SingeltonBase<GameManager>.Instance;
		Game.Run ("load MenuScene");
		Assert.Same (first, SingeltonBase<GameManager>.Instance);
		Assert.Single (Object.FindObjectsOfType<GameManager> ());
		ObjectsResetManager reset = SingletonForScripts<ObjectsResetManager>.Instance;
		// A later second ObjectsResetManager must not replace the stored instance.
		new GameObject ("second").AddComponent<ObjectsResetManager> ();
		Assert.Same (reset, SingletonForScripts<ObjectsResetManager>.Instance);
	}

	[Fact]
	public void FpsCounterShowsTheFrameRate ()
	{
		PlayLevel (3);
		Seconds (1);
		// 50.00 over one second matches a frame step of 0.02 seconds, the step the riding test
		// also multiplies by.
		Assert.Equal ("FPS = 50.00", Find ("FPS").GetComponent<Text> ().text);
		Assert.Equal (60, Application.targetFrameRate);
	}

	[Fact]
	public void FadingTextLosesAlphaOnEachFade ()
	{
		StartGame ();
		Call ("FadingText", "FadeOut");
		Call ("FadingText", "FadeOut");
		Frames (1);
		// Two fades from full alpha leave 0.98, so each lowers it by 0.01; compared to three
		// decimals.
		Assert.Equal (0.98f, Find ("FadingText").GetComponent<Renderer> ().material.color.a, 3);
	}

	[Fact]
	public void ExplosionEffectPlaysAtItsPlaceAndIsCleanedUp ()
	{
		StartGame ();
		ReferenceScript references = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		references.InstantiateEffect ();
		GameObject effect = GameObject.Find ("FireExplosion(Clone)");
		Assert.Same (GameObject.Find ("ParticlesPosition").transform, effect.transform.parent);
		Seconds (3);
		// Unity's == reports a destroyed object as null, so this checks the effect was destroyed
		// within three seconds.
		Assert.True (effect == null);
	}

	[Fact]
	public void MainMenuIsRemovedOnRequest ()
	{
		StartGame ();
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		Frames (1);
		// The menu is switched first, and DestroyMainMenu removes the main menu by the next frame.
		Call ("Referrer", "DestroyMainMenu");
		Frames (1);
		Assert.Null (GameObject.FindWithTag ("MainMenu"));
	}

	[Theory]
	[InlineData ("img1", 250, 200)]
	[InlineData ("img3", 250, 200)]
	[InlineData ("img4", 256, 256)]
	public void ImagesGetSpritesFromTheirTextures (string name, int width, int height)
	{
		StartGame ();
		Assert.Equal (new Rect (0, 0, width, height), Find (name).GetComponent<Image> ().sprite.rect);
	}

	[Fact]
	public void JsonAndBsonSamplesRoundTripTheModel ()
	{
		List<string> log = CaptureLog ();
		Game.Run ("call JNSimpleObjectSample Sample");
		Game.Run ("call JNBsonSample Sample");
		Assert.Equal ("4", log [0]);
		// Log lines are checked in logging order: the first is 4, the second must decode from
		// base64 to some bytes, the third is Simple Object.
		Assert.NotEmpty (System.Convert.FromBase64String (log [1]));
		Assert.Equal ("Simple Object", log [2]);
	}
}
