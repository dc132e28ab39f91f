/*
 * Drives the popup shown on game over and on pause, built on the shared show and hide behaviour of
 * PopupRoot. Start wires the buttons, sizes the backdrop and parks the button block one screen
 * height down. Show then sets the labels and chooses which buttons appear for the requested type.
 * The replay and back handlers end the game, post the score and clear the save before starting
 * again or going to the main menu. The sound toggle shares the "sndEnabled" stored value and the
 * static SettingsPanel.SND_ENABLED flag with the settings screen.
 */
using UnityEngine;

public class GameOverPanel : PopupRoot {
	public enum GameOverPanelType{
		OVER,
		PAUSE
	}

	/// <summary>
	/// Set in Awake, so other code reaches the panel through it once the scene has woken.
	/// </summary>
	public static GameOverPanel Instance;

	public GameObject ButtonsContainer;
	public UIButton ScoreButton;
	public UIButton ReplayButton;
	public UIButton BackButton;
	public UIButton ResumeButton;
	public UIButton SFXButton;
	public UIButton RemoveAdsButton;

	public UISprite SFX_disabledIcon;

	public UISprite BackGround;

	public UILabel ScoreLabel;
	public UILabel HighScoreLabel;

	public UISprite ShareIcon;

	/// <summary>
	/// True between Show and Hide.
	/// </summary>
	public bool isShown = false;

	public GameOverPanelType currentType = GameOverPanelType.PAUSE;

	// Use this for initialization
	void Awake() {
		Instance = this;
	}

	void Start () {
		EventDelegate.Add(ScoreButton.onClick, onScoreClick);
		EventDelegate.Add(ReplayButton.onClick, onRestartClick);
		EventDelegate.Add(BackButton.onClick, onBackClick);
		EventDelegate.Add(ResumeButton.onClick, onResumeClick);
		EventDelegate.Add(SFXButton.onClick, onSFXClick);
		EventDelegate.Add(RemoveAdsButton.onClick, onRemoveAdsClick);

		BackGround.width = UIManager.screenWidth;
		// Twice the screen height, and its collider below takes the same size, so the backdrop can
		// cover and catch taps over a larger area than one screen.
		BackGround.height = UIManager.screenHeight * 2;

		BackGround.GetComponent<BoxCollider>().size = new Vector3(BackGround.width, BackGround.height, 0.1f);

		// Starts the button block one full screen height below the panel origin, before any Show.
		ButtonsContainer.transform.localPosition = new Vector2(0, 0 - UIManager.screenHeight);

		Container.gameObject.SetActive(false);
		HighScoreLabel.gameObject.SetActive(false);

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			ShareIcon.spriteName = "share_ios";
		} else if (Application.platform == RuntimePlatform.Android) {
			ShareIcon.spriteName = "share_android";
		}
	}

	void onRemoveAdsClick(){
		UIManager.Instance.OnButtonClick ();
		Hide ();
		// Hide is called first and the purchase panel opens 0.3 seconds later.
		LeanTween.delayedCall (0.3f, () => {
			BuyLivesPanel.Instance.Show (); 
		});
	}

	void onScoreClick(){
		UIManager.Instance.OnButtonClick ();

		var shareUI = ShareUI.generate ();

		shareUI.setScore(Game.current.getLastScore());
		shareUI.setBoard(Game.current.getGrid().getBoard(), Game.current.getGrid().getGridWidth(), Game.current.getGrid().getGridHeight(), Game.current.getBricks());
		shareUI.share();
	} 

	void onRestartClick() {
		// Ends the game and posts the high score before the save is cleared, and the new game
		// starts only after the panel is hidden.
		Game.current.end ();
		Game.current.postHighScore ();
		Audio.Instance ().PlayEffect (Effect.PLAY_BTN);

		Hide ();

		NotificationManager.setPlaying (false);
		Game.current.clearSavedGame ();
		Game.current.restart ();
	}

	/// <summary>
	/// Same end, post and clear order as replay, but it also empties the board and returns to the
	/// main menu. It is public, so other code can call it.
	/// </summary>
	public void onBackClick() {
		Game.current.end ();
		Game.current.postHighScore ();
		NotificationManager.setPlaying (false);
		UIManager.Instance.OnButtonClick ();
		Game.current.clearSavedGame ();
		Game.current.clearBoard ();
		GotoMainMenu ();
	}

	void onSFXClick() {
	
		// The disabled icon's visibility is what the toggle reads. The new state is saved as 1 or
		// 0 under "sndEnabled", the key the settings screen also reads.
		if (SFX_disabledIcon.gameObject.activeSelf) {
			setSFXIcon (false);
			SettingsPanel.SND_ENABLED = true;
			DB.setInt ("sndEnabled", 1);
		} else {
			setSFXIcon (true);
			SettingsPanel.SND_ENABLED = false;
			DB.setInt ("sndEnabled", 0);
		}
		UIManager.Instance.OnButtonClick ();
	}

	public void setSFXIcon(bool value){
		SFX_disabledIcon.gameObject.SetActive (value);
	}

	void onResumeClick() {
		UIManager.Instance.OnButtonClick ();
		Hide ();
	}
		
	public void Show(GameOverPanelType type = GameOverPanelType.OVER) {
		currentType = type;

		ScoreLabel.text = Game.current.getLastScore () + "";

		// This check comes first for game over. When the menu's best-score label reads "0", it shows
		// "No Moves Left".
		if (type == GameOverPanelType.OVER && UIManager.Instance.lblMaxScore.text == "0") {
			HighScoreLabel.text = "No Moves Left";
			HighScoreLabel.gameObject.SetActive(true);
		} else if (Game.current.getLastScore () >= PlayerPrefs.GetInt ("bestScore") && type == GameOverPanelType.OVER) {
			HighScoreLabel.text = "New High Score";
			HighScoreLabel.gameObject.SetActive(true);
		} else if (type == GameOverPanelType.OVER) {
			HighScoreLabel.text = "No Moves Left";
			HighScoreLabel.gameObject.SetActive(true);
		} else {
			HighScoreLabel.gameObject.SetActive(false);
		}

		if (type == GameOverPanelType.OVER) {
			ResumeButton.gameObject.SetActive (false);
			SFXButton.gameObject.SetActive (false);
			ScoreButton.gameObject.SetActive (true);
			// The remove-ads button is offered only while banners have not been removed.
			RemoveAdsButton.gameObject.SetActive (!UIManager.Instance.IsBannersRemoved ());

			Show (ButtonsContainer.gameObject, false);
		} else if (type == GameOverPanelType.PAUSE) {
			// Re-reads the stored sound setting, default 1, so the icon and flag match any change
			// made on the settings screen.
			int soundStatus = DB.getInt ("sndEnabled", 1);
			setSFXIcon (soundStatus == 0);
			SettingsPanel.SND_ENABLED = (soundStatus == 1);

			ResumeButton.gameObject.SetActive (true);
			SFXButton.gameObject.SetActive (true);
			ScoreButton.gameObject.SetActive (false);
			RemoveAdsButton.gameObject.SetActive (false);

			Show (ButtonsContainer.gameObject, true);
		}
		isShown = true;
	}

	public void Hide() {
		Hide (ButtonsContainer.gameObject);
		isShown = false;
	}

	public void GotoMainMenu() {
		GotoMainMenu(ButtonsContainer.gameObject);
	}
}
