/*
 * Drives the game end to end through Launch, which sets the working directory to a temporary
 * folder, resets the game's static state and captures console output. Each test sends text
 * commands such as taps, placements, pause, resume and quit through Do. It then checks the
 * returned screen text, the console log from Printed, or the game's statics read straight after
 * the command. A second Launch given an earlier folder checks what a restart keeps from the files
 * written there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, driven through the scene as a player would.</summary>
public class GameTests {
	/// <summary>
	/// Each row pairs a screen size with the UI root and font size expected in the startup log; 800
	/// and 1280 high share size 64 but name different roots.
	/// </summary>
	[Theory]
	[InlineData(320, 480, "SD", 26)]
	[InlineData(480, 800, "SD-HD", 64)]
	[InlineData(720, 1280, "HD", 64)]
	[InlineData(1080, 1920, "UD", 100)]
	public void StartPicksTheUiRootAndFontSizesByScreenHeight(int width, int height, string root, int size) {
		// The size reaches Screen.SetResolution before Program.Load, so the choice is made during
		// startup and lands in the captured console output.
		var game = new Launch(width: width, height: height);
		Assert.Contains("UI ROOT >>>>>>>>>>>>>>>> " + root + "\n", game.Printed());
		// Only the trailing size is pinned, not the label it is printed for.
		Assert.Contains(" at " + size + "\n", game.Printed());
		Assert.Contains("[PlayButton] [SettingsButton] [RateButton] [FacebookButton] [RemoveAdsButton] [LeaderboardButton]\n", game.screen);
	}

	[Fact]
	public void PlayDealsThreePiecesAndShowsABanner() {
		var game = new Launch();
		game.Do("tap PlayButton");
		Assert.DoesNotContain("[PlayButton]", game.screen);
		// getBricks may hold empty slots, so counting the non-null ones checks that exactly three
		// pieces were dealt.
		Assert.Equal(3, Game.current.getBricks().Count(b => b != null));
		Assert.Contains("[ads] banner smartBanner at TopCenter", game.Printed());
		Assert.Contains("[adjust] event " + AdjustManager.PLAY_TURN, game.Printed());
	}

	[Fact]
	public void PlacingScoresOnTheTopPanelAndThreeNewPiecesFollowTheLast() {
		var game = new Launch();
		game.Do("tap PlayButton");
		// Scoring is one point per cell on an empty board, so the first piece's true cells are the
		// expected score, e.g. a five-cell bar gives ScoreLabel: 5.
		int cells = Game.current.getBricks()[0].Cast<bool>().Count(c => c);
		game.Do("place 0 0 0");
		Assert.Contains("ScoreLabel: " + cells + "\n", game.screen);
		// A board row starting with a filled cell shows the piece landed at the origin.
		Assert.Contains("\n#", game.screen);
		// The other two go to spots away from the first piece; once the last of the three is used,
		// a fresh set of three must be dealt.
		game.Do("place 1 5 5");
		game.Do("place 2 0 5");
		Assert.Equal(3, Game.current.getBricks().Count(b => b != null));
	}

	[Fact]
	public void WhenNothingFitsTheGameOverPanelShowsTheScore() {
		var game = new Launch();
		game.Do("tap PlayButton");
		// PlayToEnd tries indexes 0 to 299 as piece, then two coordinates (157 is piece 1 at 5 7)
		// and takes the first fit, until the game-over panel shows.
		game.PlayToEnd();
		Assert.Contains("[ScoreButton] [ReplayButton] [BackButton] [GameOverPanel.RemoveAdsButton]", game.screen);
		// At game over the high-score line holds a no-moves message instead of a number.
		Assert.Contains("GameOverPanel.ScoreLabel: " + Game.current.getLastScore() + "\nHighScoreLabel: No Moves Left", game.screen);
	}

	[Fact]
	public void ReplayPostsTheBestScoreShowsAnInterstitialAndStartsAgain() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.PlayToEnd();
		// Read before Replay, because the new game that follows starts again at 0.
		int score = Game.current.getLastScore();
		game.Do("tap ReplayButton");
		// A fresh folder has no earlier best, so the stored bestScore must equal this game's
		// score.
		Assert.Equal(score, PlayerPrefs.GetInt("bestScore"));
		// The order is fixed: the banner goes, the interstitial shows, then the sound plays.
		Assert.Contains("[ads] banner removed\n[ads] interstitial shown\n[sound] play\n", game.Printed());
		Assert.DoesNotContain("[ReplayButton]", game.screen);
		// A zero score followed by an empty row of ten dots shows a cleared board.
		Assert.Contains("ScoreLabel: 0\n..........", game.screen);
	}

	[Fact]
	public void BackGoesToTheMenuWithTheBestScoreOnItAndOnTheLeaderboard() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.PlayToEnd();
		int score = Game.current.getLastScore();
		game.Do("tap BackButton");
		Assert.Contains("[PlayButton]", game.screen);
		// The menu label and the leaderboard post carry the score of the only game played in this
		// folder.
		Assert.Contains("lblMaxScore: " + score + "\n", game.screen);
		Assert.DoesNotContain("..........", game.screen);
		game.Do("tap LeaderboardButton");
		Assert.Contains("[leaderboard] best_score: " + score, game.Printed());
	}

	[Fact]
	public void TheScoreButtonSharesTheScoreAndTheBoard() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.PlayToEnd();
		game.Do("tap ScoreButton");
		// The shared text is percent-encoded: spaces as %20, the exclamation mark as %21 and the
		// newline before the board as %0A.
		Assert.Contains("[url] https://twitter.com/intent/tweet?text=I%20scored%20" + Game.current.getLastScore() + "%21%0A", game.Printed());
	}

	[Fact]
	public void RemoveAdsOnTheGameOverPanelOpensTheBuyPanel() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.PlayToEnd();
		// The panel prefix tells this button apart from the menu button of the same name.
		game.Do("tap GameOverPanel.RemoveAdsButton");
		Assert.Contains("[LivesButton] [ConfirmButton] [BuyLivesPanel.BackButton]", game.screen);
		Assert.DoesNotContain("[ReplayButton]", game.screen);
	}

	[Fact]
	public void APauseOpensThePausePanelWithSoundAndResume() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.Do("pause");
		Assert.Contains("[ResumeButton] [SFXButton]", game.screen);
		// The pause panel has no HighScoreLabel, which tells it apart from the game-over panel.
		Assert.DoesNotContain("HighScoreLabel", game.screen);
		game.Do("tap SFXButton");
		// The sound switch is both stored as sndEnabled and mirrored in the static
		// SettingsPanel.SND_ENABLED.
		Assert.Equal(0, DB.getInt("sndEnabled", 1));
		Assert.False(SettingsPanel.SND_ENABLED);
		// Returning from the background leaves the pause panel up until ResumeButton is tapped;
		// only then does placing succeed.
		game.Do("resume");
		game.Do("tap ResumeButton");
		Assert.DoesNotContain("[ResumeButton]", game.screen);
		Assert.True(Game.current.place(0, 0, 0));
	}

	[Fact]
	public void PlayAtTheNextLaunchResumesTheSavedGame() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.Do("place 0 0 0");
		game.Do("pause");
		// The board is copied into an array because the next Launch replaces the game these
		// statics point to.
		int[] board = Game.current.getGrid().getBoard().Cast<int>().ToArray();
		var pieces = Game.current.getBricks();
		// Reusing the folder keeps the files written on pause, so Play restores that game.
		var next = new Launch(folder: game.folder);
		next.Do("tap PlayButton");
		Assert.Equal(board, Game.current.getGrid().getBoard().Cast<int>());
		Assert.Equal(pieces, Game.current.getBricks());
		Assert.Contains("ScoreLabel: " + Game.current.getLastScore() + "\n", next.screen);
		// A nonzero score shows the restored game, not a new one.
		Assert.NotEqual(0, Game.current.getLastScore());
	}

	[Fact]
	public void TheBuyPanelShowsThePriceAndAnUnpaidPurchaseSaysSoInAPopup() {
		// store.txt lists a product id and its price, and the buy panel shows that price.
		var game = new Launch(store: "remove_ads 0.99\n");
		game.Do("tap RemoveAdsButton");
		Assert.Contains("LivesLabel: 0.99", game.screen);
		game.Do("tap ConfirmButton");
		Assert.Contains("MessageLabel: The purchase failed. Nothing was charged.", game.screen);
		// After a failed purchase Confirm stays enabled, so it can be tried again.
		Assert.True(BuyLivesPanel.Instance.ConfirmButton.isEnabled);
		game.Do("tap PopupPanel.BackGround");
		Assert.DoesNotContain("MessageLabel", game.screen);
		game.Do("tap BuyLivesPanel.BackButton");
		Assert.DoesNotContain("[ConfirmButton]", game.screen);
		Assert.Contains("[RemoveAdsButton]", game.screen);
	}

	[Fact]
	public void WithNoStoreAPurchaseSaysTheStoreCantBeReached() {
		// No store.txt is written here, so the purchase reports the store as unreachable.
		var game = new Launch();
		game.Do("tap RemoveAdsButton");
		game.Do("tap ConfirmButton");
		Assert.Contains("MessageLabel: The store can't be reached.", game.screen);
	}

	[Fact]
	public void APaidPurchaseRemovesTheAdsForGood() {
		var game = new Launch(store: "remove_ads 0.99\n");
		// Set after the Launch, because Launch resets every writable static, this flag included.
		GoogleIAB.nextPurchasePaid = true;
		game.Do("tap RemoveAdsButton");
		game.Do("tap ConfirmButton");
		Assert.Contains("[adjust] revenue 0.99 under " + AdjustManager.REVENUE, game.Printed());
		Assert.DoesNotContain("RemoveAdsButton", game.screen);
		Assert.DoesNotContain("[ConfirmButton]", game.screen);
		// A new launch in the same folder prints no ad output and hides the button, so the
		// purchase outlasts a restart.
		var next = new Launch(folder: game.folder);
		next.Do("tap PlayButton");
		Assert.DoesNotContain("[ads]", next.Printed());
		Assert.DoesNotContain("RemoveAdsButton", next.screen);
	}

	[Fact]
	public void TheSettingsMenuKeepsTheSoundAndOpensMailCreditsAndPages() {
		var game = new Launch();
		game.Do("tap SettingsButton");
		Assert.Contains("[btn_SFX] [btn_Feedback] [btn_Credits] [btn_Facebook] [btn_Twitter] [btn_Close]", game.screen);
		game.Do("tap btn_SFX");
		game.Do("tap btn_Feedback");
		Assert.Contains("[url] mailto:support@studio.example?subject=", game.Printed());
		game.Do("tap btn_Credits");
		Assert.Contains("CreditsLabel: ", game.screen);
		game.Do("tap CreditsPanel.BackGround");
		Assert.DoesNotContain("CreditsLabel", game.screen);
		game.Do("tap btn_Twitter");
		Assert.Contains("[url] twitter:///user?screen_name=ExampleGamePage\n[url] https://twitter.com/ExampleGamePage\n", game.Printed());
		game.Do("tap btn_Close");
		Assert.DoesNotContain("[btn_SFX]", game.screen);
		// btn_SFX switched sound off, so the six taps print exactly one click, and a new launch in
		// the folder still has sound off.
		Assert.Single(game.Printed().Split('\n'), l => l == "[sound] click");
		new Launch(folder: game.folder);
		Assert.False(SettingsPanel.SND_ENABLED);
	}

	[Fact]
	public void AFacebookLoginBindsAndShowsTheFriendsHighestFirst() {
		// Each friends.txt line holds a score, then a first and last name.
		var game = new Launch(friends: "30 Bob Stone\n120 Ann Lee\n");
		game.Do("tap FacebookButton");
		Assert.Equal(1, DB.getInt("facebookBound", 0));
		Assert.Contains("[adjust] event " + AdjustManager.FACEBOOK_BOUND + "\n[sound] click\n", game.Printed());
		// Rows sort highest score first, show first names only and end with the player, so two
		// friends make three rows.
		Assert.Contains("Row0.NameLabel: Ann\nRow0.ScoreLabel: 120\nRow1.NameLabel: Bob\nRow1.ScoreLabel: 30\nRow2.NameLabel: You\n", game.screen);
		Assert.DoesNotContain("Row3", game.screen);
		game.Do("tap btn_Close");
		Assert.DoesNotContain("Row0", game.screen);
	}

	[Fact]
	public void RateOpensTheStorePage() {
		var game = new Launch();
		game.Do("tap RateButton");
		Assert.Contains("[url] market://details?id=", game.Printed());
	}

	[Fact]
	public void AQuitDuringAGameSetsTheFourReminders() {
		var game = new Launch();
		game.Do("tap PlayButton");
		game.Do("place 0 0 0");
		game.Do("quit");
		// A quit mid-game schedules four reminders, the shortest 600 seconds away.
		Assert.Equal(4, ELANManager.scheduled.Count);
		Assert.Contains("[notification] in 600 s: ", game.Printed());
	}
}
