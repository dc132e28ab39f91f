/*
 * Runs one block-placing game on a 10x10 Grid with three pieces on offer. play resumes the game
 * stored under savedGame, or starts a fresh one when there is none. place checks, scores and uses
 * a piece, deals a new hand once all three slots are spent, and opens the game-over panel when
 * nothing left fits. Score, board and pieces are written as score;cells;pieces when a running game
 * pauses or quits, and play reads that same layout back.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	public static Game current;
	/// <summary>
	/// True while a popup is up; the board takes no placements then.
	/// </summary>
	public static bool UI_ENABLED = false;
	private static string LEADERBOARD = "best_score";

	public bool playing = false;
	private Grid grid = new Grid(10, 10);
	private int score = 0;
	/// <summary>
	/// The three pieces on offer, each the brick's index times ten plus its shape; -1 once used.
	/// </summary>
	private int[] pieces = { -1, -1, -1 };

	void Awake() {
		current = this;
	}

	public void play() {
		string saved = PlayerPrefs.GetString("savedGame", "");
		if (saved == "") {
			restart();
			return;
		}
		// Expects exactly save's layout. For example, '12;<100 digits>;31,-1,7' gives score 12,
		// fills the board with x outer and y inner, and sets pieces to 31, -1 and 7.
		string[] parts = saved.Split(';');
		score = int.Parse(parts[0]);
		int i = 0;
		for (int x = 0; x < grid.getGridWidth(); x++) {
			for (int y = 0; y < grid.getGridHeight(); y++) {
				grid.getBoard()[x, y] = parts[1][i++] - '0';
			}
		}
		pieces = System.Array.ConvertAll(parts[2].Split(','), int.Parse);
		start();
	}

	public void restart() {
		grid.clear();
		score = 0;
		deal();
		start();
		AdjustManager.TrackEvent(AdjustManager.PLAY_TURN);
	}

	void start() {
		playing = true;
		TopPanel.Instance.SetScore(score);
		BannerManager.triggerGameStart();
	}

	void deal() {
		for (int i = 0; i < pieces.Length; i++) {
			BrickData data = BrickManager.getRandomBrickData();
			// Encodes the brick index times ten plus the shape. The brick at index 2 with shape 1
			// gives 21, and shape() splits that back with /10 and %10, which holds only while a
			// brick has at most ten shapes.
			pieces[i] = System.Array.IndexOf(BrickManager.bricks, data) * 10 + Random.Range(0, data.shapes.Count);
		}
	}

	bool[,] shape(int piece) {
		return pieces[piece] < 0 ? null : BrickManager.bricks[pieces[piece] / 10].shapes[pieces[piece] % 10];
	}

	public bool place(int piece, int x, int y) {
		// The range checks run before shape(piece), so a bad index returns false instead of
		// throwing. A refused move leaves every piece of state unchanged.
		if (UI_ENABLED || !playing || piece < 0 || piece >= pieces.Length || shape(piece) == null || !grid.fits(shape(piece), x, y)) {
			return false;
		}
		// Cells get the brick index plus one, so 0 stays the empty value: piece 21 writes 3 into
		// each of its cells.
		score += grid.place(shape(piece), x, y, pieces[piece] / 10 + 1);
		pieces[piece] = -1;
		TopPanel.Instance.SetScore(score);
		NotificationManager.setPlaying(true);
		// A new hand is dealt only when all three slots are -1.
		if (System.Array.TrueForAll(pieces, p => p < 0)) {
			deal();
		}
		// This runs after dealing, so the fresh hand is tested rather than the spent one.
		if (!canPlace()) {
			GameOverPanel.Instance.Show(GameOverPanel.GameOverPanelType.OVER);
		}
		return true;
	}

	bool canPlace() {
		for (int piece = 0; piece < pieces.Length; piece++) {
			bool[,] brick = shape(piece);
			// A used slot gives a null shape, which this loop condition skips. Only origins inside
			// the board are tried.
			for (int x = 0; x < grid.getGridWidth() && brick != null; x++) {
				for (int y = 0; y < grid.getGridHeight(); y++) {
					if (grid.fits(brick, x, y)) {
						return true;
					}
				}
			}
		}
		return false;
	}

	void save() {
		string cells = "";
		// foreach walks the board with x outer and y inner, the order play reads the digits back
		// in.
		foreach (int cell in grid.getBoard()) {
			cells += cell;
		}
		PlayerPrefs.SetString("savedGame", score + ";" + cells + ";" + string.Join(",", pieces));
		PlayerPrefs.Save();
	}

	void OnApplicationPause(bool paused) {
		// Saves only when a running game is paused; resuming does nothing here.
		if (paused && playing) {
			save();
			// A popup already up stays as it is.
			if (!UI_ENABLED) {
				GameOverPanel.Instance.Show(GameOverPanel.GameOverPanelType.PAUSE);
			}
		}
	}

	void OnApplicationQuit() {
		if (playing) {
			save();
		}
	}

	public int getLastScore() {
		return score;
	}

	public Grid getGrid() {
		return grid;
	}

	/// <summary>
	/// Slots already used come back as null.
	/// </summary>
	public bool[][,] getBricks() {
		return new[] { shape(0), shape(1), shape(2) };
	}

	public void end() {
		playing = false;
		BannerManager.triggerGameEnd();
	}

	public void postHighScore() {
		// Acts only on a new best. It stores the score, refreshes the menu label and reports it to
		// the leaderboard, and posts it to Facebook only if Facebook was bound.
		if (score > PlayerPrefs.GetInt("bestScore", 0)) {
			PlayerPrefs.SetInt("bestScore", score);
			UIManager.Instance.lblMaxScore.text = score + "";
			Social.ReportScore(score, LEADERBOARD, success => { });
			if (DB.getInt("facebookBound", 0) == 1) {
				FBManager.postScore(score);
			}
		}
	}

	public void clearSavedGame() {
		PlayerPrefs.DeleteKey("savedGame");
	}

	public void clearBoard() {
		grid.clear();
		// The score is left as it is.
		pieces = new[] { -1, -1, -1 };
	}
}
