/*
 * setBoard renders the board and the offered pieces as '#' and '.' text. share then puts that text
 * and the score from setScore into a tweet link.
 */
using UnityEngine;

/// <summary>
/// Shares the score, the board and the pieces on offer as a text message.
/// </summary>
public class ShareUI {
	public string text = "";
	private int score;

	public static ShareUI generate() {
		return new ShareUI();
	}

	public void setScore(int score) {
		this.score = score;
	}

	public void setBoard(int[,] board, int width, int height, bool[][,] bricks) {
		text = "";
		// With y outer, each text line is one board row.
		for (int y = 0; y < height; y++) {
			for (int x = 0; x < width; x++) {
				text += board[x, y] == 0 ? '.' : '#';
			}
			text += "\n";
		}
		// Each mask row prints the three pieces side by side, five columns each, and a null slot
		// prints as dots. Rows with no cell in any piece are dropped, so pieces that use only mask
		// rows 0 and 1 add two lines.
		for (int r = 0; r < 5; r++) {
			string line = "";
			foreach (bool[,] brick in bricks) {
				for (int c = 0; c < 5; c++) {
					line += brick != null && brick[r, c] ? '#' : '.';
				}
				line += " ";
			}
			if (line.Contains("#")) {
				text += line.TrimEnd() + "\n";
			}
		}
	}

	public void share() {
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString("I scored " + score + "!\n" + text));
	}
}
