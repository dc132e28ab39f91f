/*
 * Runs the settings screen. Start reads the stored sound setting, sizes the background, wires the
 * buttons and hides the close button. The sound toggle keeps the static SND_ENABLED flag and the
 * "sndEnabled" value in step. The social buttons try the service's app first and fall back to its
 * web page when the app does not take over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SettingsPanel : MonoBehaviour {

	
	/// <summary>
	/// Read and written by both this screen and the game-over panel.
	/// </summary>
	public static bool SND_ENABLED = true;

	public UIButton btn_SFX;
	public UIButton btn_Feedback;
	public UIButton btn_Credits;
	public UIButton btn_Facebook;
	public UIButton btn_Twitter;
	public UIButton btn_Close;

	public UISprite SFX_disabledIcon;

	public static SettingsPanel Instance;
	private static CreditsPanel creditsPanel;

	public UISprite Background;

	// Use this for initialization
	void Awake() {
		Instance = this;
	}

	void Start () {
		// A missing value counts as 1, so sound starts enabled.
		int soundStatus = DB.getInt ("sndEnabled", 1);
		setSFXIcon (soundStatus == 0);
		SND_ENABLED = (soundStatus == 1);

		Background.width = UIManager.screenWidth;
		Background.height = UIManager.screenHeight;

		EventDelegate.Add(btn_SFX.onClick, onSFXClick);
		EventDelegate.Add(btn_Feedback.onClick, onFeedbackClick);
		EventDelegate.Add(btn_Credits.onClick, onCreditsClick);
		EventDelegate.Add(btn_Facebook.onClick, onFacebookClick);
		EventDelegate.Add(btn_Twitter.onClick, onTwitterClick);
		EventDelegate.Add(btn_Close.onClick, onClose);

		Instance.btn_Close.gameObject.SetActive (false);
	}

	void onClose() {
		UIManager.Instance.OnButtonClick ();
		UIManager.Instance.HideMenu();
	}

	void onSFXClick() {
		if (SFX_disabledIcon.gameObject.activeSelf) {
			setSFXIcon (false);
			SND_ENABLED = true;
			DB.setInt ("sndEnabled", 1);
		} else {
			setSFXIcon (true);
			SND_ENABLED = false;
			DB.setInt ("sndEnabled", 0);
		}
		UIManager.Instance.OnButtonClick ();
	}

	void onFeedbackClick() {
		UIManager.Instance.OnButtonClick ();
		string email = "support@studio.example";
		// Subject and body are already percent-encoded, with %20 for each space, because they go
		// straight into a mailto URL.
		string subject 	= "1010!%20Support";
		string  body = "Type%20your%20message%20here:";
		Application.OpenURL("mailto:"+email+"?subject="+subject+"&body="+body);
	}

	void onCreditsClick() {
		UIManager.Instance.OnButtonClick ();
		UIManager.Instance.creditsPanel.show ();
	}

	void onFacebookClick() {
		UIManager.Instance.OnButtonClick ();
        StartCoroutine (OpenFacebookPage()); 
	}

	void onTwitterClick() {
		UIManager.Instance.OnButtonClick ();
        StartCoroutine (OpenTwitterPage()); 
	}

    private IEnumerator OpenFacebookPage()
    {
        leftApp = false;
        Application.OpenURL("fb://page/100000000000000");
        // If the app link opened the service's app, the pause handler sets leftApp during this
        // one-second wait and the web page is skipped. Otherwise the browser link opens.
        yield return new WaitForSeconds(1f);
        if (leftApp)
            leftApp = false;
        else
            Application.OpenURL("https://www.facebook.com/examplegamepage?fref=ts");
    }

    private IEnumerator OpenTwitterPage()
    {
        leftApp = false;
        Application.OpenURL("twitter:///user?screen_name=ExampleGamePage");
        yield return new WaitForSeconds(1f);
        if (leftApp)
            leftApp = false;
        else
            Application.OpenURL("https://twitter.com/ExampleGamePage");
    }

    private bool leftApp;
    /// <summary>
    /// Set whenever the application is paused. The page-opening coroutines clear it before they wait.
    /// </summary>
    private void OnApplicationPause()
    {
        leftApp = true;
    }

	public void setSFXIcon(bool value){
		SFX_disabledIcon.gameObject.SetActive (value);
	}
}
