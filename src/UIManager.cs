/*
 * Drives the main menu. Awake publishes the instance and the screen size and shows the stored best
 * score. OnMenuItemClicked routes each menu button to its panel, game action or service, and
 * OnShopResponse turns ShopManager's answers into panel updates or popups. The settings and
 * friends menus share the close button from SettingsPanel, and ShowMenu keeps at most one of them
 * open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class UIManager : MonoBehaviour {
	public enum ButtonType {
		PLAY,
		SETTINGS,
		RATE,
		FACEBOOK,
		FRIENDS,
		REMOVEADS
	}

	public static UIManager Instance;
	public static int screenWidth;
	public static int screenHeight;

	public float SettingsMenuTopPosition;
	public float FriendsMenuTopPosition;

	public UILabel lblMaxScore;
	public CreditsPanel creditsPanel;
	public GameObject mainMenu;
	public GameObject settingsMenu;
	public GameObject friendsMenu;

	/// <summary>
	/// True from 640 pixels of width up, for example at 720. screenWidth is set only in Awake, so
	/// later resolution changes are not seen.
	/// </summary>
	public bool IsRetina {
		get { return screenWidth >= 640; }
	}

	void Awake() {
		Instance = this;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// lblMaxScore must already be wired when Awake runs; with no stored best score the label
		// shows 0.
		lblMaxScore.text = PlayerPrefs.GetInt("bestScore", 0) + "";
	}

	public void OnMenuItemClicked(ButtonType type) {
		switch (type) {
		case ButtonType.PLAY:
			Audio.Instance().PlayEffect(Effect.PLAY_BTN);
			// Play closes any open menu and the main menu before handing control to Game.
			HideMenu();
			mainMenu.SetActive(false);
			Game.current.play();
			break;
		case ButtonType.SETTINGS:
			OnButtonClick();
			ShowMenu(settingsMenu, SettingsMenuTopPosition);
			break;
		case ButtonType.FACEBOOK:
			FBManager.login();
			// After the login starts, a Facebook tap carries on exactly as a Friends tap.
			goto case ButtonType.FRIENDS;
		case ButtonType.FRIENDS:
			OnButtonClick();
			FriendsPanel.Instance.setFriendsList();
			ShowMenu(friendsMenu, FriendsMenuTopPosition);
			break;
		case ButtonType.RATE:
			OnButtonClick();
			Application.OpenURL("market://details?id=com.studio.example");
			break;
		case ButtonType.REMOVEADS:
			OnButtonClick();
			BuyLivesPanel.Instance.Show();
			break;
		}
	}

	void ShowMenu(GameObject menu, float top) {
		// Hiding first keeps at most one menu open; the shared close button is then shown again
		// for the menu that opened.
		HideMenu();
		menu.transform.localPosition = new Vector2(0, top);
		menu.SetActive(true);
		SettingsPanel.Instance.btn_Close.gameObject.SetActive(true);
	}

	public void HideMenu() {
		settingsMenu.SetActive(false);
		friendsMenu.SetActive(false);
		SettingsPanel.Instance.btn_Close.gameObject.SetActive(false);
	}

	public void OnButtonClick() {
		Audio.Instance().PlayEffect(Effect.CLICK);
	}

	public void ShowMainUI() {
		mainMenu.SetActive(true);
		lblMaxScore.text = PlayerPrefs.GetInt("bestScore", 0) + "";
	}

	public bool IsBannersRemoved() {
		return BannerManager.isBannersRemoved();
	}

	public void ShowLeaderboard() {
		OnButtonClick();
		Social.ShowLeaderboardUI();
	}

	public void OnShopResponse(ShopResponse response) {
		// The buy panel's buttons are re-enabled for every answer, before its kind is handled.
		BuyLivesPanel.Instance.EnableButtons();
		switch (response.type) {
		case ShopResponse.Type.PRODUCT_LIST_RECEIVED:
			// data is the product list here but a single GoogleSkuInfo for a purchase, matching
			// what ShopManager sends.
			BuyLivesPanel.Instance.SetLifeCost((List<GoogleSkuInfo>)response.data);
			break;
		case ShopResponse.Type.PURCHASE_SUCCESSFUL:
			BannerManager.removeBanners();
			MainMenuPanel.Instance.SetButtons(true);
			// The price must be a plain number such as 1.99, since it is read with the invariant
			// culture.
			AdjustManager.TrackRevenue(double.Parse(((GoogleSkuInfo)response.data).price, CultureInfo.InvariantCulture));
			BuyLivesPanel.Instance.GotoMainMenu();
			break;
		case ShopResponse.Type.SHOP_NOT_CONNECTED:
			PopupPanel.Instance.Show("The store can't be reached. Try again later.");
			break;
		case ShopResponse.Type.PURCHASE_CANCELED:
			PopupPanel.Instance.Show("The purchase was cancelled.");
			break;
		// Catches PURCHASE_FAILED and any other kind of response.
		default:
			PopupPanel.Instance.Show("The purchase failed. Nothing was charged.");
			break;
		}
	}
}
