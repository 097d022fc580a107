/*
 * Drives LobbyHost with the same text commands a console user types and checks the drawn GUI, the
 * engine log, the saved PlayerPrefs and the profile's texts. Every test gets a fresh Engine
 * through Start and an empty temporary prefs file named in an environment variable; both are
 * process-wide, which is why parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job through the example's lobby scene, on a PlayerPrefs file of the test's own
public class LobbyTests
{
	public LobbyTests ()
	{
		// The empty temp file is named before Start so that even the first frame reads this test's
		// own prefs.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.GetTempFileName ());
		LobbyHost.Start ();
	}

	static UserData Run (params string[] commands)
	{
		foreach (var c in commands)
			LobbyHost.Command (c);
		return LobbyHost.Profile;
	}

	static int Profiles => Engine.Scene.Count (g => g.name == "UserData(Clone)");

	static string Shown (UserData u) => $"{u.coinText.text} {u.levelText.text} {u.expText.text} {u.expBar.transform.localScale.x}";

	[Fact]
	public void LobbyStartAsksForAnAdThenSpawnsOneProfileReusedOnReload ()
	{
		Assert.Contains ("Ad asked for: gameplay", Engine.Log);
		Assert.Equal (0, Profiles);
		// The profile exists only after the frames of "wait 0.1", not after Start's single frame.
		var user = Run ("wait 0.1", "call AddExperience 500");
		Assert.Equal (1, Profiles);
		Assert.True (user.levelCompleteTxt.gameObject.activeSelf);
		Run ("load Lobby", "wait 0.1");
		Assert.Equal (1, Profiles);
		Assert.False (user.levelCompleteTxt.gameObject.activeSelf);
	}

	[Fact]
	public void MenuLocksMachinesByLevelAndShowsTheLevelNeededOnHover ()
	{
		Run ("wait 0.1", "move 560 440");
		// Tiles step by 155 (150 wide plus a 5 gap) from x 330; the mouse at 560, 440 lies inside
		// Slot2 (485–635, 365–515), so only Slot2 gets the red hover label, while level 1 leaves
		// Slot2 and Slot3 locked.
		Assert.Equal (new [] {
			"Box (325, 360, 630, 160) ",
			"Button (330, 365, 150, 150) Slot1 Icon",
			"Button (485, 365, 150, 150) Slot2 Icon", "Label (528, 408, 64, 64) Lock",
			"Label (585, 365, 150, 75) Level 9 " + Color.red + " size 50",
			"Button (640, 365, 150, 150) Slot3 Icon", "Label (683, 408, 64, 64) Lock",
			"Button (795, 365, 150, 150) ComingSoon Logo" }, Engine.Drawn);
		// Level 9 unlocks both remaining machines, and a tile whose Icon is null is not drawn,
		// leaving box, Slot1, Slot2 and ComingSoon.
		PlayerPrefs.SetInt ("Level", 9);
		GameObject.Find ("Lobby").GetComponent<Lobby> ().slotData [2].Icon = null;
		Run ("move 0 0");
		Assert.Equal (4, Engine.Drawn.Count);
		Assert.DoesNotContain (Engine.Drawn, d => d.Contains ("Lock") || d.Contains ("Slot3"));
	}

	[Theory]
	[InlineData (1, "click 405 440", "Slot1")]
	[InlineData (8, "click 560 440", "Lobby")]
	[InlineData (9, "click 560 440", "Slot2")]
	[InlineData (99, "click 870 440", "Lobby")]
	public void ClickLoadsOnlyAnUnlockedMachine (int level, string click, string loaded)
	{
		// Level 8 is one short of Slot2, while x 870 falls on the ComingSoon tile, which has no
		// scene to load at any level.
		PlayerPrefs.SetInt ("Level", level);
		Run (click);
		Assert.Equal (loaded, Application.loadedLevelName);
	}

	[Fact]
	public void EscapeLoadsMainSceneAndTheProfileSurvives ()
	{
		var user = Run ("wait 0.1", "key Escape");
		Assert.Equal ("MainScene", Application.loadedLevelName);
		Assert.Same (user, LobbyHost.Profile);
	}

	[Fact]
	public void FirstStartSavesDefaultsAndALaterStartShowsTheSave ()
	{
		var user = Run ("wait 0.1");
		Assert.Equal ("10,000.00 1 0 / 500 0", Shown (user));
		Assert.Equal (10000f, PlayerPrefs.GetFloat ("Coins"));
		Run ("call AddCoins 500 false 0", "call AddExperience 250");
		// The bar grows by 63 per full threshold: 250 / 500 × 63 = 31.5, and later 1200 / 1000 ×
		// 63 = 88.2.
		Assert.Equal ("10,500.00 1 250 / 500 31.5", Shown (user));
		LobbyHost.Start ();
		Assert.Equal ("10,500.00 1 250 / 500 31.5", Shown (Run ("wait 0.1")));
	}

	[Fact]
	public void CoinsCountUpWithTheClipAndDropAtOnce ()
	{
		var user = Run ("wait 0.1", "call AddCoins 500 true 5");
		Assert.Equal (10500f, PlayerPrefs.GetFloat ("Coins"));
		Assert.Equal ("10,001.00", user.coinText.text);
		Assert.Contains ("Playing clip Coin", Engine.Log);
		Assert.Equal ("10,500.00", Run ("wait 10").coinText.text);
		Assert.Equal ("10,400.00", Run ("call AddCoins -100 true 5").coinText.text);
		Assert.Equal ("10,500.00", Run ("call AddAllCoins 100").coinText.text);
		Assert.Equal ("10,500.00", Run ("call AddCoinsFromPlayerPrefs").coinText.text);
		PlayerPrefs.SetFloat ("Coins", 12000f);
		Assert.Equal ("12,000.00", Run ("call AddCoinsFromPlayerPrefs").coinText.text);
	}

	[Fact]
	public void CountingAtSpeedZeroStalls ()
	{
		Assert.Equal ("10,000.00", Run ("wait 0.1", "call AddCoins 500 true 0", "wait 1").coinText.text);
	}

	[Fact]
	public void ExperienceGainsOneLevelAtTheThresholdWithAlternatingAds ()
	{
		var user = Run ("wait 0.1", "call AddExperience 1200");
		// 1200 passes the 500 threshold twice over, yet only one level is gained and the threshold
		// doubles to 1000.
		Assert.Equal ("10,000.00 2 1,200 / 1,000 88.2", Shown (user));
		Assert.Equal (1000f, PlayerPrefs.GetFloat ("ExperienceToLevel"));
		Assert.Equal ("Ad asked for: AppLovin", Engine.Log.Last ());
		Run ("wait 3.9");
		Assert.True (user.levelCompleteTxt.gameObject.activeSelf);
		Run ("wait 0.1");
		Assert.False (user.levelCompleteTxt.gameObject.activeSelf);
		Run ("call AddExperience 0");
		// With 1200 still above the 1000 threshold, adding nothing gains the next level, and the
		// ad request switches back from AppLovin to gameplay.
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("1,200 / 2,000", user.expText.text);
		Assert.Equal ("Ad asked for: gameplay", Engine.Log.Last ());
	}

	[Fact]
	public void GetGoldAsksForTheRewardedVideo ()
	{
		Run ("wait 0.1", "call GetGold");
		Assert.Equal ("Ad asked for: AdMob rewarded video", Engine.Log.Last ());
	}
}
