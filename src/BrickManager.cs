/*
 * Picks one entry at random from a fixed table of brick definitions, with each entry's chance
 * proportional to its weight. The sum of all weights is computed on the first call and cached in a
 * static field for later calls.
 */
using UnityEngine;

public class BrickManager {
	/// <summary>
	/// The value -1 marks the sum as not yet computed, so later changes to the table's weights are
	/// not picked up.
	/// </summary>
	private static int total = -1;

    /// <summary>
    /// The weights in this table sum to 20.
    /// </summary>
    public static BrickData[] bricks = {
        new BrickData(2,"dc6555","\n11111\n00000\n00000\n00000\n00000\n,\n10000\n10000\n10000\n10000\n10000\n"),
        new BrickData(2,"e76a82","\n11110\n00000\n00000\n00000\n00000\n,\n10000\n10000\n10000\n10000\n00000\n"),
        new BrickData(3,"ed954a","\n11100\n00000\n00000\n00000\n00000\n,\n10000\n10000\n10000\n00000\n00000\n"),
        new BrickData(3,"ffc63e","\n11000\n00000\n00000\n00000\n00000\n,\n10000\n10000\n00000\n00000\n00000\n"),
        new BrickData(2,"5cbee4","\n10000\n10000\n11100\n00000\n00000\n,\n00100\n00100\n11100\n00000\n00000\n,\n11100\n10000\n10000\n00000\n00000\n,\n11100\n00100\n00100\n00000\n00000\n"),
        new BrickData(3,"59cb86","\n10000\n11000\n00000\n00000\n00000\n,\n01000\n11000\n00000\n00000\n00000\n,\n11000\n10000\n00000\n00000\n00000\n,\n11000\n01000\n00000\n00000\n00000\n\n"),
        new BrickData(3,"98dc55","\n11000\n11000\n00000\n00000\n00000\n"),
        new BrickData(1,"4dd5b0","\n11100\n11100\n11100\n00000\n00000\n"),
        new BrickData(1,"7e8ed5","\n10000\n00000\n00000\n00000\n00000\n")
    };

	internal static BrickData getRandomBrickData() {
		if (total == -1) {
			total = 0;
			foreach (BrickData data in bricks) {
				total+= data.getWeight ();
			}
		}
		int current = 0;
		// Unity's integer Range excludes its upper bound, so rnd runs from 0 to total - 1.
		int rnd = Random.Range (0, total);
		// With the table's total of 20, the running sums are 2, 4, 7 and so on up to 20, so rnd 0
		// or 1 returns the first entry and rnd 19 returns the last.
		foreach (BrickData data in bricks) {
			current += data.getWeight ();
			// Each brick wins on exactly its weight of the total outcomes.
			if(rnd < current) {
				return data;
			}
		}
		// Reached when no running sum exceeds rnd, for example when every weight is zero.
		return null;
	}
}
