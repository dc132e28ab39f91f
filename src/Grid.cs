/// <summary>
/// The board, [x, y] with y the row from the top; 0 is an empty cell, else the brick's number.
/// </summary>
public class Grid {
	private int[,] board;

	public Grid(int width, int height) {
		board = new int[width, height];
	}

	public int[,] getBoard() {
		return board;
	}

	public int getGridWidth() {
		return board.GetLength(0);
	}

	public int getGridHeight() {
		return board.GetLength(1);
	}

	public void clear() {
		System.Array.Clear(board, 0, board.Length);
	}

	public bool fits(bool[,] shape, int x, int y) {
		for (int r = 0; r < 5; r++) {
			for (int c = 0; c < 5; c++) {
				if (shape[r, c] && (x + c < 0 || y + r < 0 || x + c >= getGridWidth() || y + r >= getGridHeight() || board[x + c, y + r] != 0)) {
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Fills the shape's cells, clears full rows and columns, and returns the points: one a cell, ten a line.
	/// </summary>
	public int place(bool[,] shape, int x, int y, int brick) {
		int points = 0;
		for (int r = 0; r < 5; r++) {
			for (int c = 0; c < 5; c++) {
				if (shape[r, c]) {
					board[x + c, y + r] = brick;
					points++;
				}
			}
		}
		bool[] fullColumns = new bool[getGridWidth()];
		bool[] fullRows = new bool[getGridHeight()];
		for (int i = 0; i < getGridWidth(); i++) {
			fullColumns[i] = full(i, 0, 0, 1);
		}
		for (int i = 0; i < getGridHeight(); i++) {
			fullRows[i] = full(0, i, 1, 0);
		}
		for (int i = 0; i < getGridWidth(); i++) {
			for (int j = 0; j < getGridHeight(); j++) {
				if (fullColumns[i] || fullRows[j]) {
					board[i, j] = 0;
				}
			}
		}
		foreach (bool line in fullColumns) points += line ? 10 : 0;
		foreach (bool line in fullRows) points += line ? 10 : 0;
		return points;
	}

	private bool full(int x, int y, int dx, int dy) {
		for (; x < getGridWidth() && y < getGridHeight(); x += dx, y += dy) {
			if (board[x, y] == 0) {
				return false;
			}
		}
		return true;
	}
}
