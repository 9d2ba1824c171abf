/*
 * Drives the scenes before a level: the main menu, the more-games link, the level picker, truck
 * selection and the loading screen. Each test sets prefs with typed commands and taps fixed screen
 * points or the centre of a GUITexture. It then checks the scene that results, the saved prefs and
 * what the taps print. Frame waits give tweened buttons and rows time to finish moving before a
 * tap depends on where they are.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs before a level: main menu, more games, level picker, truck selection and
/// the loading screen.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuSeedsProgressAndSlidesInButtonsThatLoadTheirScenes ()
	{
		// Score is set before the menu loads, so the seeding that follows has to keep 250 while
		// filling the other keys.
		Run ("screen 1920 1080", Pref (GameEnums.Score, 250), "load Menu");
		Assert.Equal (1, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		foreach (string key in new[] { GameEnums.Bike2UnLocked, GameEnums.Bike3UnLocked, GameEnums.Bike4UnLocked, GameEnums.Bike5UnLocked, GameEnums.NoAdsDone })
			Assert.Equal ("false", PlayerPrefs.GetString (key));
		Assert.Equal (1, PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs));
		Assert.Equal (250, PlayerPrefs.GetInt (GameEnums.Score));
		Assert.Equal (0, PlayerPrefs.GetInt (GameEnums.TotalSCore));
		// GetInt gives 0 for a key that does not exist as well, so HasKey is what proves that
		// TotalSCore was actually written.
		Assert.True (PlayerPrefs.HasKey (GameEnums.TotalSCore));
		Assert.Equal ("truck1", PlayerPrefs.GetString (GameEnums.SelctedC_VehName));

		Rect play = Find ("PlayBtn").guiTexture.GetScreenRect ();
		// The play button starts off screen to the left. After 70 frames it rests at 0.12 × 1920 =
		// 230.4 and 0.33 × 1080 = 356.4, with a fixed size of 300 by 120 pixels.
		Assert.True (play.x < 0);
		Run ("frames 70");
		play = Find ("PlayBtn").guiTexture.GetScreenRect ();
		Assert.Equal (0.12f * 1920, play.x, 2);
		Assert.Equal (0.33f * 1080, play.y, 2);
		Assert.Equal (300, play.width, 2);
		Assert.Equal (120, play.height, 2);

		Run (At ("store"));
		Assert.Equal ("Menu", Scene);
		Run (At ("PlayBtn"));
		Assert.Equal ("SelectLevel", Scene);
		// The reload and 100-frame wait put the settings button back in its resting place before
		// it is tapped.
		Run ("load Menu", "frames 100");
		Run (At ("SettingsBtn"));
		Assert.Equal ("setting", Scene);
	}

	[Fact]
	public void MoreGamesOpensThePageOnlyWhileVisible ()
	{
		Run ("load Menu", "frames 100");
		// Output captures console writes, which is where the page-opening call appears. Once alpha
		// is set to 0, the same tap prints nothing.
		Assert.Contains ("ExternalEval: window.open('http://www.moregames.example/','_self')", Output (At ("MGames")));
		Find ("MGames").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0);
		Assert.DoesNotContain ("ExternalEval", Output (At ("MGames")));
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void LevelPickerOpensUnlockedLevelsAndPagesTheRow ()
	{
		// With three levels unlocked, the locks on 2 and 3 are hidden and the lock on 4 is shown.
		// Find cannot see Level4 before paging because it skips inactive objects, unlike Any.
		Run (Pref (GameEnums.LevelsUnlocked, 3), "load SelectLevel");
		Assert.False (Any ("lock2").activeSelf);
		Assert.False (Any ("lock3").activeSelf);
		Assert.True (Any ("lock4").activeSelf);
		Assert.Null (Find ("Level4"));

		// The third tile sits at x 160 + 480 × 2 = 1120. Tapping it records Level3 and opens truck
		// selection.
		Run (Tap (1120, 480));
		Assert.Equal ("vehicleselection", Scene);
		Assert.Equal ("Level3", Levels.levelname);

		Run ("load SelectLevel");
		Run (Button ("next"), "frames 20");
		Assert.Equal (17.5f, Find ("Level4").transform.position.x, 3);
		// After one page, Level4 sits at the tap point (1210, 480). It is still locked with three
		// levels unlocked, so the tap leaves the picker open.
		Run (Tap (1210, 480));
		Assert.Equal ("SelectLevel", Scene);
		Run (At ("home"));
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void TruckSelectionKeepsLockedTrucksAndStartsThePickedLevel ()
	{
		Levels.levelname = "Level2";
		// One unlocked level keeps truck2 locked. Its lock button and text stay up, and the play
		// tap does nothing.
		Run (Pref (GameEnums.LevelsUnlocked, 1), "load vehicleselection", Tap (1120, 180), "frames 15");
		Assert.NotNull (Find ("LockBtn"));
		Assert.Equal ("Complete 2nd Level to Unlock", Find ("LevelLockInfo").guiText.text);
		Run (Tap (640, 360));
		Assert.Equal ("vehicleselection", Scene);

		Run (Pref (GameEnums.LevelsUnlocked, 3), "load vehicleselection", Tap (1120, 180), "frames 15");
		Assert.Null (Find ("LockBtn"));
		// With three levels, the play tap saves truck2 and passes through LoadingScene, as the
		// captured output shows, before ending on the chosen Level2.
		string output = Output (Tap (640, 360));
		Assert.Equal ("truck2", PlayerPrefs.GetString (GameEnums.SelctedC_VehName));
		Assert.Contains ("loaded LoadingScene", output);
		Assert.Equal ("Level2", Scene);

		Run ("load vehicleselection", Tap (160, 600));
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void LoadingScreenLoadsItsLevelOnlyWhenItIsInTheBuild ()
	{
		Loading.levelName = "Level2";
		Run ("load LoadingScene");
		Assert.Equal ("Level2", Scene);
		// With Level11, the loading screen is still the current scene three frames later.
		Loading.levelName = "Level11";
		Run ("load LoadingScene", "frames 3");
		Assert.Equal ("LoadingScene", Scene);
	}
}
