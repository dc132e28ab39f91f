using UnityEngine;
using System.Collections.Generic;

public class FBManager {
	public class FBFriend {
		public string name;
		public int score;
		public bool isMe;

		public Texture2D getPicture() {
			return FB.GetPicture(name);
		}
	}

	/// <summary>
	/// The app's score table: the friends and the player's own row, highest first.
	/// </summary>
	public static List<FBFriend> getFriends() {
		return FB.GetScores().ConvertAll(row => new FBFriend { name = row.name, score = row.score, isMe = row.isMe });
	}

	public static void login() {
		FB.Login(success => {
			if (success) {
				DB.setInt("facebookBound", 1);
				AdjustManager.TrackEvent(AdjustManager.FACEBOOK_BOUND);
			}
		});
	}

	public static void postScore(int score) {
		FB.PostScore(score);
	}
}
