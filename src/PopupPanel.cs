/*
 * Shows a one-line message popup that hides again when its full-screen background is tapped. The
 * message block starts one screen height below the origin until Show is called.
 */
using UnityEngine;

public class PopupPanel : PopupRoot {

	public static PopupPanel Instance;

	public UIButton BackGround;
	public UISprite LabelBackGround;
	public UILabel MessageLabel;

	// Use this for initialization
	void Awake() {
		Instance = this;
	}

	void Start () {
		EventDelegate.Add(BackGround.onClick, onClick);

		UISprite bkg = BackGround.tweenTarget.GetComponent<UISprite>();
		bkg.width = UIManager.screenWidth;
		bkg.height = UIManager.screenHeight;

		// Sizes the collider to the screen so a tap anywhere closes the message.
		BackGround.GetComponent<BoxCollider>().size = new Vector3(bkg.width, bkg.height, 1);

		LabelBackGround.transform.localPosition = new Vector2(0, 0 - UIManager.screenHeight);
	}
	
	void onClick() {
		Hide(LabelBackGround.gameObject);
	}
	
	public void Show(string lbl) {
		MessageLabel.text = lbl;
		// Refreshes the label's NGUI text state right after the text changes, before the popup is
		// shown.
		MessageLabel.UpdateNGUIText();
		Show(LabelBackGround.gameObject, false);
	}
}
