/*
 * Reads and writes integer PlayerPrefs, and saves storage at once after each write.
 */
using UnityEngine;

public class DB {
	public static int getInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void setInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
