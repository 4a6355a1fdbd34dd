using System;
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
		typeof(PreviewingLevels), typeof(SuccessMessageListener), typeof(InAppBilling.Store)
	};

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

	// Puts a class's statics back as a new run of the program has them.
	protected static void NewRun (Type type)
	{
		foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (!f.IsLiteral && !f.IsInitOnly) {
				f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			}
		}
		if (type.TypeInitializer != null) {
			type.TypeInitializer.Invoke (null, null);
		}
	}

	protected static void StartGame ()
	{
		Game.Run ("load MenuScene");
	}

	// Plays the level from a started game, as the menu's loading does.
	protected static void PlayLevel (int level)
	{
		StartGame ();
		UserPrefs.currentLevel = level;
		Game.Run ("load phoenix_env");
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
