using System.Collections.Generic;

public class BrickData {
	private int weight;
	public string color;
	/// <summary>
	/// Each shape is a 5x5 mask, [row, column], true where the brick has a cell.
	/// </summary>
	public List<bool[,]> shapes = new List<bool[,]>();

	public BrickData(int weight, string color, string shapes) {
		this.weight = weight;
		this.color = color;
		foreach (string mask in shapes.Split(',')) {
			string[] rows = mask.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			bool[,] shape = new bool[5, 5];
			for (int r = 0; r < 5; r++) {
				for (int c = 0; c < 5; c++) {
					shape[r, c] = rows[r][c] == '1';
				}
			}
			this.shapes.Add(shape);
		}
	}

	public int getWeight() {
		return weight;
	}
}
