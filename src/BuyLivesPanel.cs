/*
 * A popup that sells lives through the shop. Start wires the lives and confirm buttons to one
 * purchase handler, sizes the background to the screen, parks the button container one screen
 * height below the origin and hides Container. Show fills the price label, opens the main UI and
 * animates the buttons in through PopupRoot. Hide and GotoMainMenu clear isShown before handing
 * the buttons to PopupRoot. A purchase click disables both buying buttons, and they stay disabled
 * until EnableButtons is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyLivesPanel : PopupRoot
{

    /// <summary>
    /// Set in Awake, so it refers to whichever panel woke last.
    /// </summary>
    public static BuyLivesPanel Instance;
    
    public GameObject ButtonsContainer;
    public UIButton LivesButton;
    public UIButton ConfirmButton;
    public UIButton BackButton;
    public UISprite BackGround;

    public UILabel LivesLabel;

    public bool isShown;

    private List<GoogleSkuInfo> products;

    public BuyLivesPanel()
    {

    }

    private void Awake()
    {
        BuyLivesPanel.Instance = this;
    }

    void Start()
    {
        // Register the onClick event

        EventDelegate.Add(LivesButton.onClick, onConfirmClick);
        EventDelegate.Add(ConfirmButton.onClick, onConfirmClick);
        EventDelegate.Add(BackButton.onClick, onBackClick);

        this.BackGround.width = UIManager.screenWidth;
        this.BackGround.height = UIManager.screenHeight * 2;
        // The collider is given the sprite's new size, so its hit area matches the stretched
        // background.
        this.BackGround.GetComponent<BoxCollider>().size = new Vector3(this.BackGround.width, this.BackGround.height, 0.1f);

        // This is the offscreen starting point for the buttons.
        ButtonsContainer.transform.localPosition = new Vector2(0f, 0 - UIManager.screenHeight);

        Container.gameObject.SetActive(false);
    }

    public void DisableButtons()
    {
        LivesButton.isEnabled = false;
        ConfirmButton.isEnabled = false;
    }

    public void EnableButtons()
    {
        LivesButton.isEnabled = true;
        ConfirmButton.isEnabled = true;
    }

    /// <summary>
    /// The label is overwritten on each pass, so it ends up showing the last product's price. An
    /// empty list leaves it unchanged.
    /// </summary>
    public void SetLifeCost(List<GoogleSkuInfo> productList)
    {
        foreach (GoogleSkuInfo product in productList)
        {
            LivesLabel.text = product.price;
        }
    }

    private void onConfirmClick()
    {
        UIManager.Instance.OnButtonClick();
        // The buttons are disabled before the purchase starts, so further taps can't request a
        // second purchase meanwhile.
        DisableButtons();
        ShopManager.Instance.PurchaseItem(ShopManager.PRODUCT_IDS[0]);
    }

    private void onBackClick()
    {
        UIManager.Instance.OnButtonClick();
        GotoMainMenu();
    }

    public void Show()
    {
        this.isShown = true;
        // With no product list yet, the label keeps whatever text it had before.
        if (ShopManager.getProducts() != null)
        {
            SetLifeCost(ShopManager.getProducts());
        }
        UIManager.Instance.ShowMainUI();
        Container.gameObject.SetActive(true);
        Show(ButtonsContainer.gameObject, false);
    }

    public void Hide()
    {
        this.isShown = false;
        Hide(ButtonsContainer.gameObject);
    }

    public void GotoMainMenu()
    {
        this.isShown = false;
        GotoMainMenu(ButtonsContainer.gameObject);
    }
}
