/*
 * One row of the friends list: init copies a name, a score text and a picture into its three
 * widgets.
 */
using UnityEngine;

public class FriendScoreItem : MonoBehaviour {
	public UILabel NameLabel;
	public UILabel ScoreLabel;
	public UITexture Picture;

	public void init(string name, string score, Texture2D picture) {
		NameLabel.text = name;
		ScoreLabel.text = score;
		Picture.mainTexture = picture;
	}
}
