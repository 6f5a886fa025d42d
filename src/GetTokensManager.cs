/*
 * Runs the token shop popup through one static instance. Static calls feed it a status (shop or
 * message), a product list and a selection. Each call redraws at once only when the popup is
 * visible; otherwise the next ShowGetTokens draws the stored state. Products are built as
 * Purchasable from Google SKU data, sorted by parsed price and shown as template rows whose
 * buttons call Select, and Confirm then starts the Google purchase for the chosen product ID.
 * ReportProcessingPurchase shows a processing message, drops a bought once-only item and schedules
 * the list to return after five seconds through the countdown in Update.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Wraps one store product; the constructor expects a GoogleSkuInfo and reads its title, product ID
/// and price string.
/// </summary>
public class Purchasable
{
    public Purchasable(object dataObject)
    {
        GoogleSkuInfo skuInfo = dataObject as GoogleSkuInfo;
        
        // The configured text is cut out of the store title and the result trimmed, before it is
        // shown and matched against icon IDs.
        Title = skuInfo.title.Replace(WebServiceParameters.RemoveFromIAPTitle, string.Empty).Trim();
        ProductID = skuInfo.productId;
        Price = skuInfo.price;
        if (!string.IsNullOrEmpty(Price))
        {
            // SortValue takes the first signed decimal number in the price text, so "$4.99"
            // matches "4.99". If nothing matches or parsing fails it stays 0, which sorts the
            // product first.
            Regex floatRegex = new Regex(@"[-+]?[0-9]*\.?[0-9]+");
            Match m = floatRegex.Match(Price);
            float f;
            if (m.Success && float.TryParse(m.Value, out f))
            {        
                SortValue = f;
            }            
        }
    }

    public string Title { get; private set; }

    public string ProductID { get; private set; }

    public string Price { get; private set; }

    public long Amount { get; set; }

    public bool BestValue { get; private set; }

    public bool SpecialOffer { get; private set; }

    public MarketItem Item { get; set; }

    public float SortValue { get; private set; }
}

public class GetTokensManager : MonoBehaviour
{
    public GameObject mSelectionObject;
    public GameObject mLoadingObject;
    public GameObject mErrorMessageObject;

    public Popup mPopup;
    public UIScrollList mSelectionScroll;

    public GameObject mNeedMoneyTemplate;
    public GameObject mDescriptionTemplate;
    public GameObject mSelectionTemplate;

    public GameObject mSelectionMarker;
    public SpriteText mCurrentTokensText;
    public GameObject mConfirmButton;

    /// <summary>
    /// One-shot flag: when set, the next ViewProducts adds the need-money row at the top and then
    /// clears it.
    /// </summary>
    public static bool NeedMoreMoney = false;

    public SpriteText mErrorMessage;

    public SpriteText mTeamText;

    private ButtonSelectTokenPurchase mCurrentlySelected;
    private Purchasable mCurrentIAP;

    private string mCurrentIAPID;

    /// <summary>
    /// Copied from the chosen item's OnceOnly at Confirm, so ReportProcessingPurchase knows to drop
    /// that product from the list.
    /// </summary>
    private bool mBuyingOnceOnly;

    private TokenManagerStatus mStatus;

    /// <summary>
    /// -1 forces the token text to refresh on the first visible frame unless the credit count is
    /// itself -1.
    /// </summary>
    private int mAmountOfTokens = -1;

    private Purchasable[] mPurchasables;

    private string mMessage;

    /// <summary>
    /// Seconds left before Update calls ViewProducts; 0 or less means no view is pending.
    /// </summary>
    private float mDelayedProductView;

    /// <summary>
    /// Holds only product rows, not the need-money or description rows; Reposition walks this
    /// array.
    /// </summary>
    private GameObject[] mCurrentList = new GameObject[0];

    private static GetTokensManager Instance;

    private static bool IsVisible { get { return Instance.mPopup.mGO.activeSelf; } }


    void Awake()
    {
        // The first instance to wake keeps the static slot, and every static call goes to it.
        if(Instance == null)
        {
            Instance = this;
        }

        mTeamText.Text = TeamCentralControl.TeamName;
    }

    void Start()
    {
        mSelectionMarker.transform.parent = this.transform;
        mSelectionMarker.SetActive(false);

        mCurrentIAPID = null;
    }

    void Update()
    {
        if(mDelayedProductView > 0f)
        {
            // The countdown lets DelayedViewProducts schedule a redraw that fires once, when the
            // timer crosses zero.
            mDelayedProductView -= Time.deltaTime;
            if(mDelayedProductView <= 0f)
            {
                ViewProducts();
            }
        }

        // The text is rewritten only when the credit count has changed while the popup is open.
        if (IsVisible && mAmountOfTokens != Wallet.Credits)
        {            
            mAmountOfTokens = Wallet.Credits;
            mCurrentTokensText.Text = mAmountOfTokens.ToString();
        }

        // The confirm button is shown only while a product ID is selected and the popup is
        // visible; comparing first avoids calling SetActive every frame.
        if(mConfirmButton.activeSelf != (!string.IsNullOrEmpty(mCurrentIAPID) && IsVisible))
        {
            mConfirmButton.SetActive(!string.IsNullOrEmpty(mCurrentIAPID) && IsVisible);
        }
    }

    public static void ShowGetTokens()
    {
        if(Instance == null)
        { return; }

        PopupManager.PolitePopup(Instance.mPopup, 50);
        Instance.mCurrentTokensText.Text = Wallet.Credits.ToString();
        // The loading view stays while the status is Initializing, until SetProducts or SetMessage
        // replaces it.
        Instance.Show(Instance.mLoadingObject);

        ICInAppPurchase.Initialize();
        Instance.mConfirmButton.SetActive(false);

        // Cached products switch the status to Shop, so a shop left on a message after an earlier
        // purchase reopens on the list.
        if (Instance.mPurchasables != null && Instance.mPurchasables.Length > 0)
        {
            Instance.mStatus = TokenManagerStatus.Shop;
        }

        switch(Instance.mStatus)
        {
            case TokenManagerStatus.Initializing:
                {
                    break;
                }
            case TokenManagerStatus.Shop:
                {
                    Instance.ViewProducts();
                    break;
                }
            case TokenManagerStatus.Message:
                {
                    Instance.DeliverMessage();
                    break;
                }
        }
    }

    public static void SetMessage(string message)
    {
        if (Instance == null)
        {
            return;
        }

        Instance.mStatus = TokenManagerStatus.Message;
        Instance.mMessage = message;

        // When the popup is hidden, the message is only stored and appears on the next
        // ShowGetTokens.
        if(IsVisible)
        {
            Instance.DeliverMessage();
        }
    }

    public static void SetProducts(Purchasable[] products)
    {
        if (Instance == null)
        { return; }


        // Status becomes Shop even for an empty list; ViewProducts then turns that into an "Empty
        // product list" message.
        Instance.mStatus = TokenManagerStatus.Shop;
        Instance.LSetProductList(products);

        if (IsVisible)
        {
            Instance.ViewProducts();
        }
    }

    public static void Select(ButtonSelectTokenPurchase button)
    {
        if (Instance != null)
        {
            Instance.LSelect(button);
        }
    }

    public static void Confirm()
    {
        if (Instance == null || string.IsNullOrEmpty(Instance.mCurrentIAPID))
        {
            return;
        }

        // mCurrentIAP stays set after Confirm so ReportProcessingPurchase can remove it if it was
        // a once-only item.
        if (Instance.mCurrentIAP != null && Instance.mCurrentIAP.Item != null)
        {
            Instance.mBuyingOnceOnly = Instance.mCurrentIAP.Item.OnceOnly;
        }

        GoogleIAB.purchaseProduct(Instance.mCurrentIAPID);
        SetMessage(NeoLanguageManager.Get("MESSAGE_PURCHASE_PROCESSING"));
        // Clearing the ID blocks a second Confirm for the same purchase and makes Update hide the
        // confirm button.
        Instance.mCurrentIAPID = null;
    }

    public static void DelayedViewProducts(float delay)
    {
        if(Instance != null)
        {
            Instance.mDelayedProductView = delay;
        }
    }
    public static void ShowProducts()
    {
        if (Instance != null)
        {
            Instance.ViewProducts();
        }
    }

    public static void ReportProcessingPurchase()
    {
        if(Instance == null)
        {
            return;
        }

        SetMessage(NeoLanguageManager.Get("MESSAGE_PURCHASE_PROCESSING"));

        // The processing message stays for five seconds, then Update's countdown redraws the
        // product list.
        DelayedViewProducts(5f);

        // List.Remove drops the first entry that is the same object as the confirmed product, so
        // later lists no longer offer it.
        if (Instance.mBuyingOnceOnly && Instance.mPurchasables != null && Instance.mCurrentIAP != null)
        {
            Debug.Log("Bought once only item");
            List<Purchasable> pItems = new List<Purchasable>(Instance.mPurchasables);
            pItems.Remove(Instance.mCurrentIAP);
            Instance.mPurchasables = pItems.ToArray();
        }

        Instance.mCurrentIAP = null;
    }

    private void Show(GameObject toShow)
    {
        mLoadingObject.SetActive(false);
        mSelectionObject.SetActive(false);
        mErrorMessageObject.SetActive(false);

        toShow.SetActive(true);
    }

    void LSetProductList(Purchasable[] products)
    {
        // Ordered by SortValue. The sort is stable, so products with equal parsed prices all stay,
        // in the order they came.
        mPurchasables = products.OrderBy(p => p.SortValue).ToArray();
    }

    void ViewProducts()
    {
        // A missing or empty list becomes a message instead of a blank shop.
        if(mPurchasables == null || mPurchasables.Length == 0)
        {
            SetMessage("Empty product list");
            return;
        }
        
        Show(mSelectionObject);

        // Old row references are dropped before the list is cleared, so Reposition only sees rows
        // built in this pass.
        mCurrentList = new GameObject[0];
        
        mSelectionScroll.ClearList(true);

        if(NeedMoreMoney)
        {
            GameObject needMoney = Instantiate(mNeedMoneyTemplate) as GameObject;
            
            mSelectionScroll.AddItem(needMoney);
            NeedMoreMoney = false;
        }

        // The description row always comes after the optional need-money row; null products are
        // skipped and get no row.
        mSelectionScroll.AddItem(Instantiate(mDescriptionTemplate) as GameObject);
        foreach (Purchasable purchasable in mPurchasables)
        {
            if (purchasable == null)
            {
                continue;
            }
            GameObject go = Instantiate(mSelectionTemplate) as GameObject;
            SelectTokenHelper helper = go.GetComponent<SelectTokenHelper>();
            helper.MarkItem(purchasable);

            mSelectionScroll.AddItem(go);
            ArrayHelper.AddObjectToArray(go, mCurrentList, out mCurrentList);
        }
        // A rebuilt list starts with nothing selected, so the marker is moved back under the
        // manager and hidden, and the selected ID is cleared.
        mSelectionMarker.transform.parent = this.transform;
        mSelectionMarker.SetActive(false);

        mCurrentIAPID = null;
        


        Reposition();
        // The scroll to the first item is deferred by 0.1 seconds, after this frame's
        // repositioning.
        Invoke("ScrollToZero", 0.1f);
    }

    void ScrollToZero()
    {
        mSelectionScroll.ScrollToItem(0, 0f);
    }

    void DeliverMessage()
    {
        Show(Instance.mErrorMessageObject);
        mErrorMessage.Text = Instance.mMessage;
    }

    /// <summary>
    /// Stores the row's product and ID, then parents the marker to that button at its local origin
    /// so it moves with the row.
    /// </summary>
    private void LSelect(ButtonSelectTokenPurchase button)
    {
        mCurrentlySelected = button;
        mCurrentIAP = button.mIAP;
        mCurrentIAPID = mCurrentIAP.ProductID;

        mSelectionMarker.SetActive(true);
        mSelectionMarker.transform.parent = button.transform;
        mSelectionMarker.transform.localPosition = Vector3.zero;

        Reposition();
    }


    /// <summary>
    /// Each product row container rescans its children and every sprite control in it is unclipped;
    /// then the scroll list lays out its items again.
    /// </summary>
    void Reposition()
    {
        for (int i = 0; i < mCurrentList.Length; i++)
        {
            if (mCurrentList[i] == null)
            {
                continue;
            }

            UIListItemContainer c = mCurrentList[i].GetComponent<UIListItemContainer>();

            if (c != null)
            {
                c.ScanChildren();
            }
            AutoSpriteControlBase[] children = c.GetComponentsInChildren<AutoSpriteControlBase>();

            for (int j = 0; j < children.Length; j++)
            {
                children[j].Unclip();
            }
        }
        mSelectionScroll.RepositionItems();
    }
}
