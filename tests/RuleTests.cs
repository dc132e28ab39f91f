/*
 * Checks the rules beneath the game flow: weighted piece drawing, line clearing and scoring on
 * Grid, when Game.place refuses, friend ordering, and the reminders set on pause. Grid,
 * BrickManager and the comparer are called directly, and Launch is used only where a running game
 * is needed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, and the mended faults.</summary>
public class RuleTests {
	[Fact]
	public void EachBrickIsDrawnInProportionToItsWeight() {
		// The fixed seed makes the 20000 draws repeatable; each share must be its weight over 20
		// within 0.01, so weight 2 allows 1800 to 2200 draws.
		Random.InitState(1);
		var counts = Enumerable.Range(0, 20000).GroupBy(i => BrickManager.getRandomBrickData()).ToDictionary(g => g.Key, g => g.Count());
		foreach (BrickData data in BrickManager.bricks)
			Assert.InRange(counts[data] / 20000.0, data.getWeight() / 20.0 - 0.01, data.getWeight() / 20.0 + 0.01);
	}

	[Fact]
	public void AFullRowAndColumnClearAndScoreTenALine() {
		var grid = new Grid(10, 10);
		bool[,] bar = BrickManager.bricks[0].shapes[0], column = BrickManager.bricks[0].shapes[1];
		// With no line filled, placing returns one point per cell: five for the bar.
		Assert.Equal(5, grid.place(bar, 0, 9, 1));
		grid.place(BrickManager.bricks[1].shapes[0], 5, 9, 2);
		grid.place(column, 9, 0, 1);
		grid.place(BrickManager.bricks[1].shapes[1], 9, 5, 2);
		// fits refuses both overlaps with placed cells and positions off the board, such as x =
		// -1.
		Assert.False(grid.fits(bar, 5, 0));
		Assert.False(grid.fits(column, 0, 6));
		Assert.False(grid.fits(bar, -1, 0));
		// The single cell completes row 9 and column 9 at once: 1 cell plus 10 for each of the two
		// lines gives 21, and every cell ends empty.
		Assert.Equal(21, grid.place(BrickManager.bricks[8].shapes[0], 9, 9, 9));
		Assert.All(grid.getBoard().Cast<int>(), cell => Assert.Equal(0, cell));
	}

	[Fact]
	public void PlacementsAreRefusedOutsideAGameForAUsedPieceAndUnderAPopup() {
		var game = new Launch();
		// Before Play there is no game, a used piece can't be placed twice, and nothing is placed
		// under the pause popup.
		Assert.False(Game.current.place(0, 0, 0));
		game.Do("tap PlayButton");
		Assert.True(Game.current.place(0, 0, 0));
		Assert.False(Game.current.place(0, 5, 5));
		game.Do("pause");
		Assert.False(Game.current.place(1, 5, 5));
	}

	[Fact]
	public void FriendsSortHighestFirstWithNullsBefore() {
		var low = new FBManager.FBFriend { score = 5 };
		var high = new FBManager.FBFriend { score = 9 };
		var list = new List<FBManager.FBFriend> { low, null, high };
		var comparer = new FriendsPanel.ScoreComparer();
		list.Sort(comparer);
		// Nulls come first, then higher scores before lower.
		Assert.Equal(new[] { null, high, low }, list);
		Assert.Equal(0, comparer.Compare(low, new FBManager.FBFriend { score = 5 }));
	}

	/// <summary>
	/// Prefs set between the launches are read by the second one; pausing schedules the reminder,
	/// which names a bound friend only if their score is above the best.
	/// </summary>
	[Theory]
	[InlineData(1, "120 Ann Lee\n", "beat Ann's score, 120")]
	[InlineData(1, "0 Ann Lee\n", "beat 42")]
	[InlineData(0, "120 Ann Lee\n", "beat 42")]
	public void TheTwoHourReminderNamesTheFriendJustAboveWhenBound(int bound, string friends, string text) {
		var first = new Launch(friends: friends);
		PlayerPrefs.SetInt("bestScore", 42);
		PlayerPrefs.SetInt("facebookBound", bound);
		new Launch(folder: first.folder).Do("pause");
		Assert.Contains("We're pretty sure you can " + text, ELANManager.scheduled.Select(n => n.message));
	}

	[Fact]
	public void AfterAPauseAndResumeTheFacebookPageOpensOnTheWeb() {
		var game = new Launch();
		game.Do("pause");
		game.Do("resume");
		game.Do("tap SettingsButton");
		game.Do("tap btn_Facebook");
		Assert.Contains("[url] https://www.facebook.com/examplegamepage", game.Printed());
		SettingsPanel.Instance.btn_Facebook.Click();
		game.Do("pause");
		// Only one web address line appears across both clicks and the pause.
		Assert.Single(game.Printed().Split('\n'), l => l.Contains("https://www.facebook.com"));
	}

	[Fact]
	public void AResumeClearsTheRemindersAndAPauseSetsOneSetOfWholeDelays() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.Do("place 0 0 0");
		game.Do("pause");
		game.Do("resume");
		// Resume cancels all reminders the first pause set.
		Assert.Empty(ELANManager.scheduled);
		game.Do("tap ResumeButton");
		game.Do("place 1 5 5");
		game.Do("pause");
		// A second pause sets one set of four delays in whole seconds: 10 minutes, 2 hours, 1 day
		// and 1 week.
		Assert.Equal(new long[] { 600, 7200, 86400, 604800 }, ELANManager.scheduled.Select(n => n.delay));
	}
}
