/*
 * Checks the edges of the game's rules by looping over every level and truck. It checks that each
 * lock opens at exactly its count, that both rows stop paging at their ends, that the gear stays
 * put when no gear fits, and that a finish only ever raises LevelsUnlocked. Browse builds the
 * truck-row state that several tests reuse.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: unlock thresholds at their edges, paging limits, gear
/// choice when no gear fits, and how a finish raises saved progress.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Sets the unlock count, reloads truck selection and pages right truck − 1 times, with 16
	/// frames per page to let the row settle. For example, truck 4 takes three taps.
	/// </summary>
	static void Browse (int levelsUnlocked, int truck)
	{
		Run (Pref (GameEnums.LevelsUnlocked, levelsUnlocked), "load vehicleselection");
		for (int slot = 1; slot < truck; slot++)
			Run (Tap (1120, 180), "frames 16");
	}

	/// <summary>Level n is tapped where the picker pages it into view.</summary>
	[Fact]
	public void EachLevelOpensExactlyAtItsUnlockCount ()
	{
		for (int level = 2; level <= 10; level++) {
			Run (Pref (GameEnums.LevelsUnlocked, level - 1), "load SelectLevel");
			Assert.True (Any ("lock" + level).activeSelf);
			Assert.True (level == 2 || !Any ("lock" + (level - 1)).activeSelf);
			// Levels 2 and 3 are on the first page, at x 640 and 1120. Level n from 4 upward takes
			// n − 3 pages, after which it sits at (1210, 480). The same tile is tapped once at n −
			// 1 unlocked, where nothing opens, and again at n, where it does.
			for (int page = 3; page < level; page++)
				Run (Button ("next"), "frames 16");
			string tile = level <= 3 ? Tap (160 + 480 * (level - 1), 480) : Tap (1210, 480);
			Run (tile);
			Assert.Equal ("SelectLevel", Scene);
			Run (Pref (GameEnums.LevelsUnlocked, level), tile);
			Assert.Equal ("Level" + level, Levels.levelname);
		}
	}

	[Fact]
	public void EachTruckOpensOneLevelPastItsThreshold ()
	{
		string[] steps = { "2nd", "4th", "6th", "8th" };
		Levels.levelname = "Level2";
		for (int truck = 2; truck <= 5; truck++) {
			// Truck n stays locked at 2(n − 1) unlocked levels and opens at one more. For truck 3,
			// that is locked at 4 with "4th" shown, and open at 5.
			Browse (2 * (truck - 1), truck);
			Assert.Equal ("Complete " + steps [truck - 2] + " Level to Unlock", Find ("LevelLockInfo").guiText.text);
			Run (Tap (640, 360));
			Assert.Equal ("vehicleselection", Scene);

			Browse (2 * (truck - 1) + 1, truck);
			Assert.Null (Find ("LockBtn"));
			Run (Tap (640, 360));
			Assert.Equal ("truck" + truck, VehSelection.selectedbike);
		}
	}

	[Fact]
	public void PagingStopsAtBothEndsOfTheLevelRowAndTheTruckRow ()
	{
		Run ("load SelectLevel");
		// Level10 needs seven pages, so the nine presses check that paging stops at x -54.5. Seven
		// presses back return the row to 0 and hide prev.
		for (int press = 0; press < 9; press++)
			Run (Button ("next"), "frames 16");
		Assert.Equal (-54.5f, Find ("Levels").transform.position.x, 3);
		Assert.NotNull (Find ("Level10"));
		Assert.Null (Find ("Level7"));
		for (int press = 0; press < 7; press++)
			Run (Button ("prev"), "frames 16");
		Assert.Equal (0, Find ("Levels").transform.position.x);
		Assert.False (Shown ("prev"));

		// Six right taps for five trucks stop the row at x -120, on truck5, which is still locked
		// at 7 unlocked levels. One tap back reaches truck4, open at 7 = 2 × 3 + 1. Five more taps
		// then hit the left stop at 0.
		Browse (7, 7);
		Assert.Equal (-120, Find ("Bikes").transform.position.x);
		Assert.Equal ("Complete 8th Level to Unlock", Find ("LevelLockInfo").guiText.text);
		Run (Tap (160, 180), "frames 16");
		Assert.Null (Find ("LockBtn"));
		for (int press = 0; press < 5; press++)
			Run (Tap (160, 180), "frames 16");
		Assert.Equal (0, Find ("Bikes").transform.position.x);
	}

	[Fact]
	public void GearStaysWhenNoGearFits ()
	{
		Run ("load Level1", "rpm frontwheel 1000", "frames 1");
		bikemove drive = Find ("body").GetComponent<bikemove> ();
		Assert.Equal (2, drive.currentgear);
		// Rpm values of 5000 and 100 both leave the gear at 2, the gear chosen at 1000.
		Run ("rpm frontwheel 5000", "frames 1");
		Assert.Equal (2, drive.currentgear);
		Run ("rpm frontwheel 100", "frames 1");
		Assert.Equal (2, drive.currentgear);
	}

	[Theory]
	[InlineData ("truck1")]
	[InlineData ("truck5")]
	public void FinishRaisesSavedProgressButNeverLowersIt (string truck)
	{
		VehSelection.selectedbike = truck;
		// Finishing Level3 with three levels unlocked stores 4. Once the pref is raised to 5, a
		// second finish keeps 5, and NEXT LEVEL still goes to Level4, the level after the current
		// one.
		Run (Pref (GameEnums.LevelsUnlocked, 3), "load Level3", "enter body Finish");
		Assert.Equal (4, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		Run (Pref (GameEnums.LevelsUnlocked, 5), "enter body Finish", "frames 1");
		Assert.Equal (5, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		Run (Button ("NEXT LEVEL"));
		Assert.Equal ("Level4", Scene);
	}
}
