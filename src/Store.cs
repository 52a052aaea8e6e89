/*
 * Runs a three-entry vehicle store screen: the static currentItem picks which entries of
 * Characters and BusStats are visible, and PlayerPrefs keys built as "Item_" plus that index hold
 * "Sold" once an entry is owned. Two pairs of navigation handlers step the index left or right.
 * They swap the visible model and stats, and for unowned entries they show a price badge and the
 * buy button and lock the next button. BuyButton deducts the price from the saved EarnedCash value
 * and marks the entry sold, or fades the store and shows the low-cash panel, which
 * LessCashOkButton undoes. Escape and the back, next and scene buttons leave by loading another
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
    [Header("Main Menu UI Panels")]
    public GameObject storeUIPanel;



    [Header("Heli Shop Necessities")]

    public GameObject leftbtn;

    public GameObject rightbtn;

    public GameObject NavigationButtons;

    public Text totalCashText;
    public GameObject lessCashPanel;

    /// <summary>
    /// Price badges; the handlers below toggle them by fixed indices written in each case rather
    /// than by currentItem.
    /// </summary>
    public GameObject[] heliPriceBG;

    public GameObject buyButton;

    public Button nextButton;

    /// <summary>
    /// Index of the displayed entry, kept between 0 and 2 by the handlers; being static, it
    /// outlives this component, so Start and BackButton reset it to 0.
    /// </summary>
    public static int currentItem;


    public GameObject[] Characters;
    public GameObject[] BusStats;

    /// <summary>
    /// Set once a scene exit is scheduled, so further Escape presses in Update schedule nothing
    /// more.
    /// </summary>
    public bool isLording = false;

    public Vector3[] carPositions;
    public Vector3[] CarEularAngle;

    public int i = 0;


    /// <summary>
    /// Assigned in Start, so other scripts see null here until this component's Start has run.
    /// </summary>
    public static Store _Instance = null;

    void Awake()
    {
    }

    void Start()
    {
        _Instance = this;
        currentItem = 0;
        // Entry 0 is written as sold on every start, so the default vehicle never shows a price or
        // buy button.
        PlayerPrefs.SetString("Item_0", "Sold");
        isLording = false;
        // Invoke delays count scaled time, so a time scale of 0 carried over from another scene
        // would stop LordingMethod's delayed BackButton from firing.
        Time.timeScale = 1;
        // Replaces the field default of 3 with the configured count; RightNavigationButton uses it
        // as its upper bound.
        totalItems = Characters.Length;
    }

    void Update()
    {
        // Rewritten every frame from the saved value, so a purchase shows up in the total without
        // an explicit refresh.
        totalCashText.text = "" + PlayerPrefs.GetInt("EarnedCash");

        // Unity also reports the Android back key as Escape.
        if (Input.GetKeyDown(KeyCode.Escape) && !isLording)
        {
            LordingMethod();
        }
    }

    public void clickNextBtn()
    {
        // From 0 the index becomes 1, from 1 it becomes 2, and from 2 the method returns
        // unchanged.
        if (currentItem > 1)
        {
            return;
        }

        currentItem += 1;

        switch (currentItem)
        {
            case 1:
                leftbtn.SetActive(false);
                rightbtn.SetActive(true);

                Characters[0].SetActive(false);
                Characters[1].SetActive(true);

                BusStats[0].SetActive(false);
                BusStats[1].SetActive(true);

                // A key that was never written also fails to equal "Sold", so an unbought entry
                // shows its price and buy button and locks the next button until it is bought.
                if (PlayerPrefs.GetString("Item_" + currentItem) != "Sold")
                {
                    heliPriceBG[0].SetActive(true);

                    buyButton.SetActive(true);

                    nextButton.interactable = false;
                }
                else
                {
                    heliPriceBG[0].SetActive(false);
                    buyButton.SetActive(false);

                    nextButton.interactable = true;
                }

                break;

            case 2:
                leftbtn.SetActive(true);
                rightbtn.SetActive(true);

                Characters[1].SetActive(false);
                Characters[2].SetActive(true);

                BusStats[1].SetActive(false);
                BusStats[2].SetActive(true);

                if (PlayerPrefs.GetString("Item_" + currentItem) != "Sold")
                {
                    heliPriceBG[2].SetActive(true);
                    heliPriceBG[1].SetActive(false);

                    buyButton.SetActive(true);

                    nextButton.interactable = false;
                }
                else
                {
                    heliPriceBG[2].SetActive(false);
                    buyButton.SetActive(false);

                    nextButton.interactable = true;
                }

                break;
        }
    }


    public void ClickLeftBtn()
    {
        // From 2 the index becomes 1, from 1 it becomes 0, and from 0 the method returns
        // unchanged.
        if (currentItem < 1)
        {
            return;
        }

        // Decremented before the switch, so each case names the entry being moved to and hides the
        // one to its right.
        currentItem -= 1;

        switch (currentItem)
        {
            case 1:
                leftbtn.SetActive(true);
                rightbtn.SetActive(false);

                Characters[2].SetActive(false);
                Characters[1].SetActive(true);

                BusStats[2].SetActive(false);
                BusStats[1].SetActive(true);

                if (PlayerPrefs.GetString("Item_" + currentItem) != "Sold")
                {
                    heliPriceBG[1].SetActive(true);
                    heliPriceBG[2].SetActive(false);

                    buyButton.SetActive(true);

                    nextButton.interactable = false;
                }
                else
                {
                    heliPriceBG[2].SetActive(false);
                    buyButton.SetActive(false);

                    nextButton.interactable = true;
                }

                break;

            case 0:
                leftbtn.SetActive(true);
                rightbtn.SetActive(true);

                Characters[1].SetActive(false);
                Characters[0].SetActive(true);

                BusStats[1].SetActive(false);
                BusStats[0].SetActive(true);

                if (PlayerPrefs.GetString("Item_" + currentItem) != "Sold")
                {
                    heliPriceBG[0].SetActive(true);
                    heliPriceBG[1].SetActive(false);

                    buyButton.SetActive(true);

                    nextButton.interactable = false;
                }
                else
                {
                    heliPriceBG[0].SetActive(false);
                    buyButton.SetActive(false);

                    nextButton.interactable = true;
                }

                break;
        }
    }

    /// <summary>
    /// Start overwrites this with Characters.Length before any button can be pressed.
    /// </summary>
    private int totalItems = 3;

    public void RightNavigationButton()
    {
        // Moves only while a next entry exists: with three entries, 0 goes to 1, 1 goes to 2, and
        // 2 stays. The switch tests the target index and the increment comes last, so each
        // PlayerPrefs key read belongs to the entry being shown.
        if (currentItem < totalItems - 1)
        {
            switch (currentItem + 1)
            {
                case 1:
                    leftbtn.SetActive(false);
                    rightbtn.SetActive(true);

                    Characters[0].SetActive(false);
                    Characters[1].SetActive(true);

                    BusStats[0].SetActive(false);
                    BusStats[1].SetActive(true);

                    if (PlayerPrefs.GetString("Item_" + (currentItem + 1)) != "Sold")
                    {
                        heliPriceBG[0].SetActive(true);

                        buyButton.SetActive(true);

                        nextButton.interactable = false;
                    }
                    else
                    {
                        heliPriceBG[0].SetActive(false);
                        buyButton.SetActive(false);

                        nextButton.interactable = true;
                    }

                    break;

                case 2:
                    leftbtn.SetActive(true);
                    rightbtn.SetActive(true);
                    leftbtn.SetActive(true);

                    Characters[1].SetActive(false);
                    Characters[2].SetActive(true);

                    BusStats[1].SetActive(false);
                    BusStats[2].SetActive(true);

                    if (PlayerPrefs.GetString("Item_" + (currentItem + 1)) != "Sold")
                    {
                        heliPriceBG[2].SetActive(true);
                        heliPriceBG[1].SetActive(false);

                        buyButton.SetActive(true);

                        nextButton.interactable = false;
                    }
                    else
                    {
                        heliPriceBG[2].SetActive(false);
                        buyButton.SetActive(false);

                        nextButton.interactable = true;
                    }

                    break;
            }
            currentItem += 1;
        }
    }


    public void LeftNavigationButton()
    {
        if (currentItem < 1)
        {
            return;
        }
        // Unlike ClickLeftBtn, the switch uses the index before the decrement at the end, so case
        // 1 moves to entry 0 and case 2 moves to entry 1.
        switch (currentItem)
        {
            // Entry 0 is marked sold in Start, so this case hides the buy button and unlocks next
            // without reading PlayerPrefs.
            case 1:
                leftbtn.SetActive(false);
                Characters[0].SetActive(true);
                Characters[1].SetActive(false);

                BusStats[1].SetActive(false);
                BusStats[0].SetActive(true);

                heliPriceBG[1].SetActive(true);
                heliPriceBG[2].SetActive(true);
                buyButton.SetActive(false);
                nextButton.interactable = true;

                break;

            case 2:
                Characters[2].SetActive(false);
                Characters[1].SetActive(false);
                Characters[1].SetActive(true);

                BusStats[2].SetActive(false);
                BusStats[1].SetActive(true);

                // Reads the key of the entry being moved to, currentItem - 1.
                if (PlayerPrefs.GetString("Item_" + (currentItem - 1)) == "Sold")
                {
                    heliPriceBG[0].SetActive(false);
                    buyButton.SetActive(false);

                    nextButton.interactable = true;
                }
                else
                {
                    heliPriceBG[0].SetActive(true);
                    buyButton.SetActive(true);

                    nextButton.interactable = false;
                }
                break;
        }
        currentItem -= 1;
    }

    public void BuyButton()
    {
        // Only indices 1 and 2 have prices; at any other index the method does nothing.
        switch (currentItem)
        {
            case 1:
                print("in case 1");

                // Entry 1 costs 7000; the test passes at exactly 7000 or more, so a balance of
                // 7000 drops to 0.
                if (PlayerPrefs.GetInt("EarnedCash") > 6999)
                {
                    PlayerPrefs.SetString("Item_" + currentItem, "Sold");
                    // Reads the balance again and stores it minus the price; Update shows the new
                    // total on the next frame.
                    PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("EarnedCash") - 7000);
                    buyButton.SetActive(false);
                    nextButton.interactable = true;

                    heliPriceBG[0].SetActive(false);
                }
                else
                {
                    // storeUIPanel must carry a CanvasGroup; alpha 0 hides it while the low-cash
                    // panel is open, and LessCashOkButton sets it back to 1.
                    storeUIPanel.GetComponent<CanvasGroup>().alpha = 0;
                    lessCashPanel.SetActive(true);
                }

                break;

            case 2:
                print("in case 2");

                // Entry 2 costs 10000, tested as more than 9999.
                if (PlayerPrefs.GetInt("EarnedCash") > 9999)
                {
                    PlayerPrefs.SetString("Item_" + currentItem, "Sold");
                    PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("EarnedCash") - 10000);
                    buyButton.SetActive(false);
                    nextButton.interactable = true;
                    heliPriceBG[1].SetActive(false);
                }
                else
                {
                    storeUIPanel.GetComponent<CanvasGroup>().alpha = 0;
                    lessCashPanel.SetActive(true);
                }
                break;
        }
    }

    public void LessCashOkButton()
    {
        storeUIPanel.GetComponent<CanvasGroup>().alpha = 1;
        lessCashPanel.SetActive(false);
    }

    /// <summary>
    /// Flags the exit, then calls BackButton after 0.1 seconds of scaled time.
    /// </summary>
    public void LordingMethod()
    {
        isLording = true;
        Invoke("BackButton", 0.1f);
    }

    public static bool OnetimeAnim;

    public void WatchVideo()
    {
    }


    /// <summary>
    /// Resets the shared index so the store reopens on entry 0, then loads mainMenu.
    /// </summary>
    public void BackButton()
    {
        LordingMethod();

        currentItem = 0;
       Application.LoadLevel("mainMenu");
    }

    public void NextButton()
    {
        LordingMethod();
        Application.LoadLevel("ModeSelection");
    }

    public void loadScene()
    {
       // Loads levelSelection directly, without setting isLording or resetting currentItem.
       Application.LoadLevel("levelSelection");
    }
}
