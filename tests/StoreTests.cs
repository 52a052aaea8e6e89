/*
 * Exercises the store through its button handlers, called by name with SendMessage as a UI click
 * would call them, and through the Escape key. It then reads the store's UI objects, the static
 * Store.currentItem and PlayerPrefs. PlayerPrefs and the engine's scene and clock are static, so
 * the tests run one at a time and the constructor clears the saved values; xUnit makes a new
 * instance for each test. A frame follows each handler call, so Update and any due calls have run
 * before the checks.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    // Each test starts on a new install: no cash earned, nothing bought.
    public StoreTests() => PlayerPrefs.DeleteAll();

    static Store Open()
    {
        // Loading the store level destroys whatever scene an earlier step left, and the first
        // frame runs the new store's Start and Update before any handler is sent.
        var store = Scenes.Store();
        Engine.Frame();
        return store;
    }

    // A UI button calls the handler, and the next frame runs.
    static void Click(Store store, string handler)
    {
        store.gameObject.SendMessage(handler);
        Engine.Frame();
    }

    [Fact]
    public void ShowsTheEarnedCash()
    {
        var store = Open();
        // The cash is saved after opening, so the shown text must come from a later frame, not
        // from Start alone.
        PlayerPrefs.SetInt("EarnedCash", 1234);
        Engine.Frame();
        Assert.Equal("1234", store.totalCashText.text);
    }

    // Both pairs of arrows: right, right, right at the last vehicle, then left, left, left at the first.
    [Theory]
    [InlineData("RightNavigationButton", "LeftNavigationButton")]
    [InlineData("clickNextBtn", "ClickLeftBtn")]
    public void TheArrowsStepThroughTheVehiclesAndStopAtTheEnds(string right, string left)
    {
        var store = Open();
        // Only vehicle 2 is bought; vehicles 0 and 1 are unsold because the prefs were cleared, so
        // both button states are met in each direction.
        PlayerPrefs.SetString("Item_2", "Sold");
        // Each pair is a click and the item expected after it: the third right stays on 2 and the
        // third left stays on 0.
        foreach (var (handler, item) in new[] { (right, 1), (right, 2), (right, 2), (left, 1), (left, 0), (left, 0) })
        {
            Click(store, handler);
            Assert.Equal(item, Store.currentItem);
            for (int i = 0; i < store.Characters.Length; i++)
            {
                Assert.Equal(i == item, store.Characters[i].activeSelf);
                Assert.Equal(i == item, store.BusStats[i].activeSelf);
            }
            // An unsold vehicle shows the buy button and disables next; a sold one does the
            // reverse.
            bool sold = PlayerPrefs.GetString("Item_" + item) == "Sold";
            Assert.Equal(!sold, store.buyButton.activeSelf);
            Assert.Equal(sold, store.nextButton.interactable);
        }
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsTheLessCashPanelUntilOk()
    {
        var store = Open();
        var panel = store.storeUIPanel.GetComponent<CanvasGroup>();
        Click(store, "clickNextBtn");
        // By these checks vehicle 1 costs 7000: 6999 is one short, so the less-cash panel opens,
        // the store panel's alpha drops to 0, nothing is sold and the cash is unchanged.
        PlayerPrefs.SetInt("EarnedCash", 6999);
        Click(store, "BuyButton");
        Assert.True(store.lessCashPanel.activeSelf);
        Assert.Equal(0, panel.alpha);
        Assert.Equal("", PlayerPrefs.GetString("Item_1"));
        Assert.Equal("6999", store.totalCashText.text);

        Click(store, "LessCashOkButton");
        Assert.False(store.lessCashPanel.activeSelf);
        Assert.Equal(1, panel.alpha);

        // With exactly 7000 the purchase goes through and leaves 7000 minus 7000, so 0 is shown.
        PlayerPrefs.SetInt("EarnedCash", 7000);
        Click(store, "BuyButton");
        Assert.Equal("Sold", PlayerPrefs.GetString("Item_1"));
        Assert.Equal("0", store.totalCashText.text);
        Assert.False(store.buyButton.activeSelf);
        Assert.True(store.nextButton.interactable);
        Assert.False(store.lessCashPanel.activeSelf);

        // The vehicle bought is kept when the store is opened again.
        Click(store, "BackButton");
        Open();
        Assert.Equal("Sold", PlayerPrefs.GetString("Item_1"));
    }

    [Fact]
    public void LeavingLoadsTheNamedLevel()
    {
        Click(Open(), "BackButton");
        Assert.Equal("mainMenu", Application.loadedLevelName);

        Open();
        // The press is read in the next frame; that frame and the six frames of Run(0.09) still
        // show the store, and the level changes on the eighth frame counted from the press.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Engine.Run(0.09f);
        Assert.Equal("store", Application.loadedLevelName);
        Engine.Frame();
        Assert.Equal("mainMenu", Application.loadedLevelName);

        // NextButton loads its level only after a delay that falls within the 0.2 s run, while
        // BackButton and loadScene switch within the single frame after the click.
        Click(Open(), "NextButton");
        Engine.Run(0.2f);
        Assert.Equal("ModeSelection", Application.loadedLevelName);

        Click(Open(), "loadScene");
        Assert.Equal("levelSelection", Application.loadedLevelName);
    }
}
