/*
 * A credits popup that starts parked off screen and closes when its backdrop is tapped.
 */
using UnityEngine;

public class CreditsPanel : PopupRoot {
	public GameObject Credits;
	public UIButton BackGround;
	public UILabel CreditsLabel;

	void Start() {
		// A tap on the backdrop hides the credits.
		EventDelegate.Add(BackGround.onClick, onClick);
		// Needs UIManager's Awake to have set screenHeight first; this puts the credits one screen
		// height below their origin.
		Credits.transform.localPosition = new Vector2(0, 0 - UIManager.screenHeight);
		Container.gameObject.SetActive(false);
	}

	void onClick() {
		UIManager.Instance.OnButtonClick();
		Hide(Credits);
	}

	public void show() {
		Show(Credits, false);
	}
}
