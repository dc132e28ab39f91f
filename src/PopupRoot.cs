using UnityEngine;

/// <summary>
/// This is basic popup root
/// which gets a popup and open or 
/// closes
/// </summary>
public class PopupRoot : MonoBehaviour
{

    /// <summary>
    /// container object
    /// </summary>
    public GameObject Container;


    #region Constructor
    public PopupRoot()
    {

    }
    #endregion


    /// <summary>
    /// Show the specified popup.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void Show(GameObject obj, bool isGamePaused = false)
    {
        // Zero is the open position; when paused the popup stops a quarter of the screen height
        // above it, e.g. 1280 high gives 320.
        int changeScale = 0;
        if (isGamePaused)
            changeScale = UIManager.screenHeight / 4;

        Container.gameObject.SetActive(true);
        // Set before the slide starts so it is already true while the popup is still moving in.
        Game.UI_ENABLED = true;

        LeanTween.moveLocalY(obj,
            changeScale,
            0.4f).setEase(LeanTweenType.easeOutBack);

    }


    /// <summary>
    /// Hide the specified object.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void Hide(GameObject obj)
    {
        // Slides a full screen height below the open position, which puts it off screen whatever
        // height it opened at.
        LeanTween.moveLocalY(obj,
            0 - UIManager.screenHeight,
            0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    // Runs only when the tween completes, so the flag stays true and the container
                    // stays active during the slide out.
                    Game.UI_ENABLED = false;
                    OnButtonsAnimFinished();
                });
    }


	public void GotoMainMenu(GameObject obj)
	{
		LeanTween.moveLocalY(obj,
			0 - UIManager.screenHeight,
			0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
			{
				Game.UI_ENABLED = false;
				// Deactivated before the main UI is shown, so the popup root is hidden when the
				// main menu appears.
				Container.gameObject.SetActive(false);
				UIManager.Instance.ShowMainUI();
			});
	}


	#region Event Listener
	private void OnButtonsAnimFinished()
	{
		Container.gameObject.SetActive(false);
	}
	#endregion
}
