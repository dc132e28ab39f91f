/*
 * Holds the top bar's life and score widgets behind a static instance set in Awake; Start places
 * the bar and shows the saved best score, after which the setters overwrite label text.
 */
using UnityEngine;

public class TopPanel : MonoBehaviour 
{
	public static TopPanel Instance;

	public GameObject Container;
	public GameObject LifeContainer;
	public GameObject ScoreContainer;
	
	public UISprite ScoreIcon;
	public UISprite LifeIcon;

	public UILabel LifeCountLabel;
	public UILabel LifeTimerLabel;
	public UILabel ScoreLabel;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// With a height of 1280 and a width of 720: (1280 - 360) / 2 = 460.
		float topY = (UIManager.screenHeight - (UIManager.screenWidth/2))/2;
		Container.transform.localPosition = new Vector2(0, topY);


		ScoreLabel.text = PlayerPrefs.GetInt ("bestScore", 0) + string.Empty;
		Instance.LifeTimerLabel.text = "full";
	}

	public void SetScore(int value)
	{
		ScoreLabel.text = value + string.Empty;
	}

	public void SetLifeTimerLabel (string val)
	{
		LifeTimerLabel.text = val;
	}

	public void SetLifeCountLabel (string val)
	{
		LifeCountLabel.text = val;
	}
}
