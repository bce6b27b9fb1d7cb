/*
 * Checks the garage screen that GarageScreen builds with a starting balance of 500: browsing the
 * vehicles, playing an unlocked or a locked one, the mode buttons, buying with coins, rewarded
 * videos and parking a panel. EngineTest's constructor first gives each test an empty scene and no
 * prefs. This constructor then builds the garage and runs one frame. Show steps the selector
 * forward and waits after each step. Panel finds the object that browsing turns on and off for an
 * item. The tests read their results from PlayerPrefs, SceneManager.lastAsked, AdNetwork.asked and
 * the camera's played clips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : EngineTest
{
    readonly GarageScreen garage;

    public GarageTests()
    {
        garage = new GarageScreen(500);
        // Frames runs seconds * 4 frames of a quarter second, so this is exactly one frame. It
        // lets the scene's scripts have their first frame before any test taps a button.
        Frames(0.25f);
    }

    /// <summary>Steps forward to the item, a frame after each step as a player's taps would be.</summary>
    void Show(int item)
    {
        // For example, Show(2) makes two SelectNext calls with two frames after each, four frames
        // in all.
        for (int i = 0; i < item; i++)
        {
            garage.Selector.SelectNext();
            // Half a second is two frames. That is the wait after which the browsing test sees the
            // Forward button interactable again.
            Frames(0.5f);
        }
    }

    GameObject Panel(int item)
    {
        // The Items_ script sits on a child of the vehicle's panel, so the panel is its
        // transform's parent.
        return garage.Items[item].transform.parent.gameObject;
    }

    [Fact]
    public void Browsing_shows_each_vehicle_with_its_panel_view_and_end_buttons()
    {
        CarSelectionScript selector = garage.Selector;
        Assert.False(selector.Reverse_Btn.gameObject.activeSelf);
        // The dialogue is opened by hand here to check that a single step closes it.
        selector.UnlockDialogue.SetActive(true);

        selector.SelectNext();
        Assert.True(Panel(1).activeSelf);
        Assert.False(Panel(0).activeSelf);
        // The camera follow target is the first child of the selected item, not the item itself.
        Assert.Same(selector.All_Items[1].transform.GetChild(0), selector.smooth_follow.target);
        Assert.True(selector.Reverse_Btn.gameObject.activeSelf);
        Assert.False(selector.UnlockDialogue.activeSelf);
        // Each step plays the click sound once through the camera's audio source.
        Assert.Equal(new[] { selector.ClickSound }, garage.CameraAudio.played);
        // Right after a step the Forward button is not interactable. After two frames it is
        // interactable again.
        Assert.False(selector.Forward_Btn.interactable);
        Frames(0.5f);
        Assert.True(selector.Forward_Btn.interactable);

        // Two steps reach item 2, and the test expects Forward to be hidden there, so item 2 is
        // the end of the row in this garage.
        selector.SelectNext();
        Assert.False(selector.Forward_Btn.gameObject.activeSelf);
        selector.SelectPrev();
        selector.SelectPrev();
        Assert.True(Panel(0).activeSelf);
        Assert.False(Panel(1).activeSelf);
        Assert.Same(selector.All_Items[0].transform.GetChild(0), selector.smooth_follow.target);
        Assert.False(selector.Reverse_Btn.gameObject.activeSelf);
        Assert.True(selector.Forward_Btn.gameObject.activeSelf);
    }

    [Fact]
    public void Playing_an_unlocked_vehicle_saves_it_and_asks_the_level_select_after_the_ad()
    {
        garage.Selector.SelectNext();
        garage.Items[1].Item_Status = true;
        // The chosen index goes to "SelectedCArs" and the object's name goes to
        // "SelectedCArs_Name".
        garage.Selector.PlayBtn();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCArs"));
        Assert.Equal(garage.Selector.All_Items[1].name, PlayerPrefs.GetString("SelectedCArs_Name"));
        Assert.True(garage.Selector.Loading_image.activeSelf);
        Assert.False(garage.Selector.All_Items[1].transform.parent.gameObject.activeSelf);
        // After one frame nothing has been asked; after the second frame the level selection has
        // been asked. So the load waits between a quarter and half a second, and one interstitial
        // request is made meanwhile.
        Frames(0.25f);
        Assert.Null(SceneManager.lastAsked);
        Frames(0.25f);
        Assert.Equal("LevelSelection2", SceneManager.lastAsked);
        Assert.Equal(new[] { "interstitial" }, AdNetwork.asked);
    }

    [Fact]
    public void Playing_a_locked_vehicle_opens_its_unlock_dialogue_and_loads_nothing()
    {
        Show(1);
        garage.Selector.PlayBtn();
        Assert.True(garage.Shop.UnlockDialogue.activeSelf);
        // Item 1's price reads 500, the same as the starting balance. The purchase test relies on
        // this.
        Assert.Equal("500", garage.Shop.Coin_Text_Dialogue.text);
        Assert.False(garage.Selector.Loading_image.activeSelf);
        Frames(1);
        Assert.Null(SceneManager.lastAsked);
    }

    [Fact]
    public void Mode_buttons_ask_their_scenes_and_set_the_controls()
    {
        // Both flags are static, and EngineTest's constructor does not reset them, so the test
        // clears them itself.
        CarSelectionScript.UseSteerr = CarSelectionScript.UseAccel = false;
        garage.Selector.Back_Btn();
        Assert.Equal("Home", SceneManager.lastAsked);
        garage.Selector.Goes_Free_Mode();
        Assert.Equal("Levels", SceneManager.lastAsked);
        Assert.True(CarSelectionScript.UseSteerr);
        Assert.False(CarSelectionScript.UseAccel);
        garage.Selector.Goes_Career_Mode();
        Assert.True(CarSelectionScript.UseAccel);
        Assert.True(garage.Selector.Loading_image.activeSelf);
    }

    [Fact]
    public void The_first_run_seeds_the_balance_and_later_runs_keep_the_saved_one()
    {
        Assert.Equal("500", garage.Shop.Cash_Text.text);
        PlayerPrefs.SetFloat("TotalCoins", 300);
        // FrameLoop.Clear empties the scene but leaves PlayerPrefs alone. The second garage
        // therefore finds the saved 300, and its seed of 1000 goes unused.
        FrameLoop.Clear();
        GarageScreen later = new GarageScreen(1000);
        Frames(0.25f);
        Assert.Equal("300", later.Shop.Cash_Text.text);
    }

    [Fact]
    public void A_balance_equal_to_the_price_buys_the_item_and_saves_the_unlock()
    {
        Show(1);
        Items_ jeep = garage.Items[1];
        // Button_Click chooses the item that the shop's unlock dialogue then acts on.
        jeep.Button_Click();
        garage.Shop.Unlock_Button();
        // Worked case: a balance of 500 minus a price of 500 leaves exactly 0, and the purchase
        // still goes through.
        Assert.Equal(0, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal("0", garage.Shop.Cash_Text.text);
        Assert.False(jeep.LockingChild_Images[0].activeSelf);
        // The keys are the item object's name "Jeep_Button" followed by a suffix for the cash
        // unlock and for the status.
        Assert.Equal(1, PlayerPrefs.GetInt("Jeep_Button_Item_Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Jeep_Button_Item_Status"));
        Assert.True(jeep.Item_Status);
        Assert.True(garage.Shop.Success_.activeSelf);
        garage.Shop.Cancel();
        Assert.False(garage.Shop.UnlockDialogue.activeSelf);
    }

    [Fact]
    public void Too_few_coins_show_the_not_enough_panel_and_spend_nothing()
    {
        Show(2);
        garage.Items[2].Button_Click();
        garage.Shop.Unlock_Button();
        Assert.True(garage.Shop.NotEnoughCash_.activeSelf);
        Assert.False(garage.Shop.Success_.activeSelf);
        // Item 2 costs more than 500, so the balance is left unchanged.
        Assert.Equal(500, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.False(garage.Items[2].Item_Status);
        Assert.True(garage.Items[2].LockingChild_Images[0].activeSelf);
    }

    [Fact]
    public void A_saved_unlock_is_restored_and_plays()
    {
        // These prefs are set after the constructor's frame has already run. The unlocks must
        // therefore be picked up during the frames that Show runs, not only at startup.
        PlayerPrefs.SetInt("Jeep_Button_Item_video", 1);
        PlayerPrefs.SetInt("Truck_Button_Item_Status", 1);
        Show(2);
        Assert.True(garage.Items[2].Item_Status);
        Assert.False(garage.Items[2].LockingChild_Images[0].activeSelf);
        Assert.True(garage.Items[1].Item_Status);
        garage.Selector.SelectPrev();
        garage.Selector.PlayBtn();
        Frames(0.5f);
        Assert.Equal("LevelSelection2", SceneManager.lastAsked);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCArs"));
    }

    [Fact]
    public void Without_a_video_only_the_no_video_panel_shows()
    {
        Show(1);
        garage.Items[1].Button_Click();
        // First the confirm dialogue opens; the watch call then decides what happens.
        garage.Shop.Show_Rewarded_VideoAd();
        Assert.True(garage.Shop.WatchVideoDialogue.activeSelf);
        // videoWatched stays false because EngineTest resets it, so no reward is given.
        garage.Shop.WatchRewardedVideo_Ad();
        Assert.True(garage.Shop.NoVideoDialogue.activeSelf);
        Assert.False(garage.Shop.WatchVideoDialogue.activeSelf);
        Assert.False(garage.Items[1].Item_Status);
        Assert.Equal(500, PlayerPrefs.GetFloat("TotalCoins"));
    }

    [Fact]
    public void A_watched_video_gives_free_coins_or_unlocks_the_item()
    {
        All_Ads_Manager.videoWatched = true;
        // A watched video with no item clicked changes nothing in the balance.
        garage.Shop.WatchRewardedVideo_Ad();
        Assert.Equal(500, PlayerPrefs.GetFloat("TotalCoins"));
        Items_ coins = garage.Items[2];
        // Setting these fields turns item 2 into a free-coins item worth 200.
        coins.Is_Get_Free_Coins_By_video = true;
        coins.Free_Coins_Amount = 200;
        Show(2);
        coins.Button_Click();
        garage.Shop.WatchRewardedVideo_Ad();
        // 500 + 200 gives 700. The item itself stays locked.
        Assert.Equal("700", garage.Shop.Cash_Text.text);
        Assert.False(coins.Item_Status);
        Frames(0.5f);
        // The "200+" readout shows only after two frames.
        Assert.Equal("200+", garage.Shop.Coins_dnor_Text.text);
        Assert.True(garage.Shop.Coins_dnor_Text.gameObject.activeSelf);

        garage.Selector.SelectPrev();
        Frames(0.5f);
        garage.Items[1].Button_Click();
        // Item 1 is not a free-coins item, so the video unlocks it under its "_Item_video" key and
        // leaves the 700 untouched.
        garage.Shop.WatchRewardedVideo_Ad();
        Assert.Equal(1, PlayerPrefs.GetInt("Jeep_Button_Item_video"));
        Assert.True(garage.Items[1].Item_Status);
        Assert.False(garage.Items[1].LockingChild_Images[0].activeSelf);
        Assert.Equal(700, PlayerPrefs.GetFloat("TotalCoins"));
    }

    [Fact]
    public void A_parked_panel_stops_its_animation_and_moves_below_its_anchor()
    {
        // A bare panel built outside the garage, with only an animation that is playing.
        RectTransform rect = new GameObject("ShopPanel").AddComponent<RectTransform>();
        rect.gameObject.AddComponent<Animation>().Play();
        garage.Shop.Move_Down_Anim(rect);
        Assert.Null(rect.GetComponent<Animation>().playing);
        Assert.Equal(new Vector3(0, -500, 0), rect.anchoredPosition3D);
    }
}
