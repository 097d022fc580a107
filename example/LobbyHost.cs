/*
 * Drives the lobby example from a text console: BuildLobby assembles the scene, Start resets the
 * static Engine and loads it, and Command turns each typed line into mouse, key, scene or UserData
 * input followed by frames. All of it shares static Engine and Application state, so Start must
 * run before any Command, and State reports only what the last frame left.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Does the engine's part: builds the lobby scene, runs its frames from typed commands, prints what happens
public static class LobbyHost
{
	// The lobby scene as the editor holds it; textures and clips are blank named placeholders
	public static void BuildLobby ()
	{
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
		var lobby = new GameObject ("Lobby").AddComponent<Lobby> ();
		lobby.menuSkin = new GUISkin { name = "MenuSkin" };
		lobby.slotData = new [] { Machine ("Slot1"), Machine ("Slot2"), Machine ("Slot3"), new LevelInfo { Icon = new Texture { name = "ComingSoon Logo" } } };
		lobby.buttonSize = new Vector2 (150, 150);
		lobby.lockTexture = new Texture { name = "Lock" };
		lobby.lockSize = new Vector2 (64, 64);
		// Centers the lock on a tile: (150 − 64) / 2 = 43, so Slot2's button at x 485 gets its
		// lock at 528.
		lobby.lockOffset = new Vector2 (43, 43);
		lobby.userData = ProfilePrefab ();
	}

	static LevelInfo Machine (string scene) => new LevelInfo { Icon = new Texture { name = scene + " Icon" }, sceneName = scene };

	// The prefab is not in the scene: only its copies are
	static GameObject ProfilePrefab ()
	{
		var prefab = new GameObject ("UserData");
		var user = prefab.AddComponent<UserData> ();
		prefab.AddComponent<AudioSource> ();
		user.coinText = Child<TextMesh> (prefab, "CoinText");
		user.levelText = Child<TextMesh> (prefab, "LevelText");
		user.expText = Child<TextMesh> (prefab, "ExpText");
		user.expBar = Child<SpriteRenderer> (prefab, "ExpBar");
		user.levelCompleteTxt = Child<SpriteRenderer> (prefab, "LevelComplete");
		user.levelCompleteTxt.gameObject.tag = "LevelCompleteText";
		user.levelCompleteTxt.gameObject.SetActive (false);
		user.audioInfo = new [] { new AudioInfo { clipName = "Coin", audioVolume = 1, audioClip = new AudioClip { name = "Coin", length = 1 } } };
		// Each GameObject joins Engine.Scene when constructed, so the prefab and its direct
		// children are taken out again; only Instantiate's copies then show up to Find and to the
		// frames.
		Engine.Scene.RemoveAll (g => g == prefab || g.transform.parent == prefab.transform);
		return prefab;
	}

	static T Child<T> (GameObject parent, string name) where T : Component, new()
	{
		var child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T> ();
	}

	// A new run: loads the lobby and runs its first frame
	public static void Start ()
	{
		Engine.Reset ();
		// The builder is registered before the LoadLevel that needs it, and it also serves every
		// later "load Lobby" command.
		Engine.Scenes ["Lobby"] = BuildLobby;
		Application.LoadLevel ("Lobby");
		Engine.Frame ();
	}

	public static UserData Profile => GameObject.Find ("UserData(Clone)")?.GetComponent<UserData> ();

	// One command, then its frames
	public static void Command (string line)
	{
		// Empty entries are dropped so repeated spaces are harmless; a blank line would fail on
		// word[0], which is why Main skips those.
		var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word [0]) {
		case "move":
		case "click":
			Engine.Mouse = new Vector2 (Number (word [1]), Number (word [2]));
			Engine.Click = word [0] == "click";
			break;
		case "key":
			Engine.Key = Enum.Parse<KeyCode> (word [1]);
			break;
		case "wait":
			// Runs round(t / Step) − 1 frames here and the frame after the switch makes up the
			// last, so a wait rounding to zero or one still runs exactly one frame.
			for (int n = (int)Math.Round (Number (word [1]) / Engine.Step); n > 1; n--)
				Engine.Frame ();
			break;
		case "load":
			Application.LoadLevel (word [1]);
			break;
		case "call":
			var method = typeof (UserData).GetMethod (word [1]);
			// Words after the method name are converted to its parameter types in invariant
			// culture, so "call AddCoins 500 true 5" gives 500, true and 5; missing words throw,
			// extra ones are ignored.
			var args = method.GetParameters ().Select ((p, i) => Convert.ChangeType (word [i + 2], p.ParameterType, CultureInfo.InvariantCulture));
			method.Invoke (Profile ?? throw new InvalidOperationException ("no profile yet"), args.ToArray ());
			break;
		default:
			throw new FormatException ("unknown command " + word [0]);
		}
		Engine.Frame ();
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	public static string State ()
	{
		var user = Profile;
		var profile = user == null ? "none" : $"coins {user.coinText.text}, level {user.levelText.text}, exp {user.expText.text}, bar {user.expBar.transform.localScale.x}, level complete {(user.levelCompleteTxt.gameObject.activeSelf ? "shown" : "hidden")}";
		return $"level: {Application.loadedLevelName}\ndrew: {string.Join ("; ", Engine.Drawn)}\nprofile: {profile}\n";
	}

	static void Main ()
	{
		Start ();
		Console.WriteLine (State ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			if (line.Trim () == "")
				continue;
			try {
				Command (line);
			} catch (Exception e) {
				// Method.Invoke wraps what the called method throws, so the inner exception's
				// message is shown when there is one.
				Console.WriteLine ($"can't read \"{line}\": {(e.InnerException ?? e).Message}");
			}
			Console.WriteLine (State ());
		}
	}
}
