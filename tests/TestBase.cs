using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts a new run of the game: a fresh engine, no saved prefs, the game's statics at a
// new player's values, and the host's scenes and prefabs registered.
public abstract class TestBase : IDisposable
{
	static readonly Type[] Statics = {
		typeof(UserPrefs), typeof(Variables), typeof(Constants), typeof(PlayerRevivalListener),
		typeof(PreviewingLevels), typeof(SuccessMessageListener), typeof(InAppBilling.Store),
		typeof(UnityEngine.Advertisements.Advertisement)
	};
	static readonly Dictionary<FieldInfo, object> NewRunValues = new Dictionary<FieldInfo, object> ();

	// The statics as a new run of the program has them, taken before any test runs.
	static TestBase ()
	{
		PlayerPrefs.DeleteAll ();
		foreach (Type type in Statics) {
			foreach (FieldInfo f in Fields (type)) {
				NewRunValues [f] = Copy (f.GetValue (null));
			}
		}
	}

	protected TestBase ()
	{
		StandIn.Reset ();
		PlayerPrefs.DeleteAll ();
		foreach (Type type in Statics) {
			NewRun (type);
		}
		Game.Register ();
	}

	public void Dispose ()
	{
		StandIn.Reset ();
	}

	// A new run of the program: the class's statics as it starts, and UserPrefs reads back what was saved.
	protected static void NewRun (Type type)
	{
		foreach (FieldInfo f in Fields (type)) {
			f.SetValue (null, Copy (NewRunValues [f]));
		}
		if (type == typeof(UserPrefs)) {
			UserPrefs.Load ();
		}
	}

	static IEnumerable<FieldInfo> Fields (Type type)
	{
		return type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly);
	}

	static object Copy (object value)
	{
		Array array = value as Array;
		return array != null ? array.Clone () : value;
	}

	protected static void StartGame ()
	{
		Game.Run ("load MenuScene");
	}

	// Plays the level through the menus (career: the level, Begin; free mode: the last level
	// played), then the saved player and Play, as a player who has unlocked it does.
	protected static void PlayLevel (int level, bool freeMode = false)
	{
		UserPrefs.unlockLevelsArrays [0] = Math.Max (UserPrefs.unlockLevelsArrays [0], level + 1);
		UserPrefs.currentLevel = level;
		UserPrefs.isFreeModeAllowedToPlay = freeMode;
		StartGame ();
		if (freeMode) {
			Call ("ModeSelectionMenu(Clone)", "OnFreeModeBtnClick");
		} else {
			Call ("ModeSelectionMenu(Clone)", "OnCareerModeBtnClick");
			Seconds (1.1f);
			Call ("MainMenu(Clone)", "OnLevelBtnClick", level.ToString ());
			Call ("LevelObjective(Clone)", "onBeginBtnClick");
		}
		Seconds (1.1f);
		Call ("PlayerSelectionMenu(Clone)", "OnPlayBtnClick");
		Frames (3);
	}

	protected static void Frames (int n)
	{
		StandIn.Frames (n);
	}

	protected static void Seconds (float s)
	{
		StandIn.Seconds (s);
	}

	protected static object Call (string objectName, string method, string arg = null)
	{
		return Game.Call (objectName, method, arg);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static GameManager.GameState State {
		get { return SingeltonBase<GameManager>.Instance.GetCurrentGameState (); }
	}
}
