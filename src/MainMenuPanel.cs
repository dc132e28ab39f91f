/*
 * Sets up the main menu. Awake works out where the settings and friends menus should start from
 * the Facebook button's position. Start sizes the background, hides remove-ads if banners are
 * already gone, and wires each button to a UIManager action.
 */
using UnityEngine;

public class MainMenuPanel : MonoBehaviour {
	public static MainMenuPanel Instance;

	public UIButton PlayButton;
	public UIButton SettingsButton;
	public UIButton RateButton;
	public UIButton FacebookButton;
	public UIButton RemoveAdsButton;
	public UIButton LeaderboardButton;

	public UISprite BackGround;


	void Awake() {
		Instance = this;
	
		// A vertical offset for the friends menu: 40 on retina and 18 otherwise, overridden to 14
		// when the screen is narrower than 480.
		int delt = UIManager.Instance.IsRetina ? 40 : 18;

		if (UIManager.screenWidth < 480) {
			delt = 14;
		}

		// Settings menu top is the button's upper edge and friends menu top is its lower edge plus
		// the offset. For example, button y -200, sprite height 100 and offset 18 give -150 and
		// -232. The integer height is halved before use, so 101 becomes 50.
		UIManager.Instance.SettingsMenuTopPosition = FacebookButton.transform.localPosition.y  + FacebookButton.tweenTarget.GetComponent<UISprite>().height / 2 ;
		UIManager.Instance.FriendsMenuTopPosition = FacebookButton.transform.localPosition.y - FacebookButton.tweenTarget.GetComponent<UISprite>().height / 2 + delt;
	}
	// Use this for initialization
	void Start () {
		BackGround.width = UIManager.screenWidth;
		BackGround.height = UIManager.screenHeight;

 		SetButtons (UIManager.Instance.IsBannersRemoved ());

		InitMainMenu ();
	}

	void InitMainMenu() {
		EventDelegate.Add(PlayButton.onClick, onPlayClick);
		EventDelegate.Add(SettingsButton.onClick, onSettingsClick);
		EventDelegate.Add(RateButton.onClick, onRateClick);
		EventDelegate.Add(FacebookButton.onClick, onFriendsClick);
		EventDelegate.Add (RemoveAdsButton.onClick, onRemoveADClick);
		EventDelegate.Add (LeaderboardButton.onClick, onLeaderboardClick);
	}

	void onLeaderboardClick() {
		UIManager.Instance.ShowLeaderboard ();
	}

	void onRemoveADClick() {
		UIManager.Instance.OnMenuItemClicked (UIManager.ButtonType.REMOVEADS);
	}

	/// <summary>
	/// Only hides the button; a false argument leaves it as it was.
	/// </summary>
	public void SetButtons(bool isAdsRemoved) {
		if (isAdsRemoved) {
			RemoveAdsButton.gameObject.SetActive (false);
		}
	}
	
	void onFriendsClick() {
		// A stored "facebookBound" of 0, which is also the default, routes to the Facebook action.
		// Any other value routes to the friends list.
		if (DB.getInt("facebookBound", 0) == 0) {
			UIManager.Instance.OnMenuItemClicked(UIManager.ButtonType.FACEBOOK);
		} else {
			UIManager.Instance.OnMenuItemClicked(UIManager.ButtonType.FRIENDS);
		}
	}
		
	void onRateClick() {
		UIManager.Instance.OnMenuItemClicked (UIManager.ButtonType.RATE); 
	}
	
	void onSettingsClick() {
		UIManager.Instance.OnMenuItemClicked (UIManager.ButtonType.SETTINGS);
	}
	
	void onPlayClick() {
		UIManager.Instance.OnMenuItemClicked (UIManager.ButtonType.PLAY);
	}
}
