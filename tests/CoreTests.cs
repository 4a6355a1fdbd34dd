using System.Collections.Generic;
using RenleRa.Json.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : TestBase
{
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
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		Assert.Equal (GameManager.GameState.MODESELECTIONMENU, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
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
		Assert.Single (GameObject.FindGameObjectsWithTag ("StoreMenu"));
		Object.Destroy (GameObject.FindWithTag ("StoreMenu"));
		Frames (2);
		Assert.Single (GameObject.FindGameObjectsWithTag ("StoreMenu"));
	}

	[Fact]
	public void ComingBackToTheMenuBuildsTheMenuOfTheStateSetBefore ()
	{
		PlayLevel (3);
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
		new GameObject ("second").AddComponent<ObjectsResetManager> ();
		Assert.Same (reset, SingletonForScripts<ObjectsResetManager>.Instance);
	}

	[Fact]
	public void FpsCounterShowsTheFrameRate ()
	{
		PlayLevel (3);
		Seconds (1);
		Assert.Equal ("FPS = 50.00", Find ("FPS").GetComponent<Text> ().text);
		Assert.Equal (60, Application.targetFrameRate);
	}

	[Fact]
	public void FadingTextLosesAlphaOnEachFade ()
	{
		StartGame ();
		GameObject text = new GameObject ("Fading");
		text.AddComponent<Renderer> ();
		text.AddComponent<fadeOutText> ();
		text.SendMessage ("FadeOut");
		text.SendMessage ("FadeOut");
		Frames (1);
		Assert.Equal (0.98f, text.GetComponent<Renderer> ().material.color.a, 3);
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
		Assert.True (effect == null);
	}

	[Fact]
	public void MainMenuIsRemovedOnRequest ()
	{
		StartGame ();
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		Frames (1);
		GameObject.FindWithTag ("Referrer").SendMessage ("DestroyMainMenu");
		Frames (1);
		Assert.Null (GameObject.FindWithTag ("MainMenu"));
	}

	[Theory]
	[InlineData ("img1", 250, 200)]
	[InlineData ("img3", 250, 200)]
	[InlineData ("img4", 64, 32)]
	public void ImagesGetSpritesFromTheirTextures (string name, int width, int height)
	{
		StartGame ();
		GameObject img = new GameObject (name);
		Image image = img.AddComponent<Image> ();
		tempScript temp = img.AddComponent<tempScript> ();
		temp.img1 = new Texture2D (256, 256);
		temp.img3 = new Texture2D (10, 10);
		temp.img4 = new Texture2D (64, 32);
		Frames (1);
		Assert.Equal (new Rect (0, 0, width, height), image.sprite.rect);
	}

	[Fact]
	public void JsonAndBsonSamplesRoundTripTheModel ()
	{
		List<string> log = CaptureLog ();
		new JNSimpleObjectSample ().Sample ();
		new JNBsonSample ().Sample ();
		Assert.Equal ("4", log [0]);
		Assert.NotEmpty (System.Convert.FromBase64String (log [1]));
		Assert.Equal ("Simple Object", log [2]);
	}
}
