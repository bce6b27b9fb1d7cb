using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests : EngineTest
{
    [Fact]
    public void An_unpaid_purchase_grants_nothing_and_paid_removeads_stops_the_interstitials()
    {
        PurchaseResults results = SceneBuilder.Add<PurchaseResults>("Store");
        IAPButton button = results.gameObject.AddComponent<IAPButton>();
        button.productId = "com.indian.train.pro.driving.city.train.game.removeads";
        button.onPurchaseComplete += results.Fulfill;
        // While pays is off, the purchase grants nothing.
        button.PurchaseProduct();
        Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
        IAPButton.pays = true;
        button.PurchaseProduct();
        Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));

        // This garage has 0 coins, and item 0 can be played. The level selection is asked, but no
        // ad request is recorded.
        GarageScreen garage = new GarageScreen(0);
        Frames(0.25f);
        garage.Selector.PlayBtn();
        Frames(0.5f);
        Assert.Equal("LevelSelection2", SceneManager.lastAsked);
        Assert.Empty(AdNetwork.asked);
    }

    [Fact]
    public void The_purchase_dialogue_shows_and_plays_its_animation()
    {
        PurchaseResults results = SceneBuilder.Add<PurchaseResults>("Store");
        results.Purhase_Dialogue = SceneBuilder.Obj("PurchaseDialogue", null, false);
        results.Purchase_Dialogue_Anim = SceneBuilder.Add<RectTransform>("PurchasePanel");
        Animation animation = results.Purchase_Dialogue_Anim.gameObject.AddComponent<Animation>();
        results.Play_Purchase_Dialogue_Anim();
        Assert.True(results.Purhase_Dialogue.activeSelf);
        Assert.Equal("default", animation.playing);
    }

    [Fact]
    public void The_cash_log_shows_the_two_ints_saved_under_the_object_name()
    {
        // Both keys are built from the object's name "Wallet".
        PlayerPrefs.SetInt("Wallet__Text_Cash", 7);
        PlayerPrefs.SetInt("Wallet", 3);
        SceneBuilder.Add<CashManager>("Wallet");
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is restored in finally so that a failure cannot leave later tests writing
        // into this log.
        Console.SetOut(log);
        try
        {
            Frames(0.25f);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The trailing empty entry comes from the newline after the second line.
        Assert.Equal(new[] { "ok_7", "ok3", "" }, log.ToString().Split(Environment.NewLine));
    }
}
