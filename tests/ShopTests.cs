/*
 * Opens the shop scene with a given saved balance and optional extra saved values, presses buttons
 * by name and checks prices, colours, what is clickable and what is saved. Shop wraps Play.Launch
 * so these values are written after the first-launch values and before scene 1 loads. The boxes
 * and health menus are opened with their buttons before their items are read, while the level
 * buttons are used directly. Worked prices: box 2 costs 3, box 3 costs 8, heart 2 costs 1, the
 * first health upgrade costs 1 and level 3 costs 5.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Jobs 7 to 16: the shop, scene 1, with the example's prices.</summary>
public class ShopTests
{
    static void Shop(float money, System.Action changes = null)
    {
        Launch(1, () =>
        {
            PlayerPrefs.SetFloat("PlayerMoney", money);
            // The changes run after the balance, so they can add or override other saved values.
            changes?.Invoke();
        });
    }

    [Fact]
    public void ShopScreenShowsBalancePricesAndWhatCanBeBought()
    {
        Shop(9);
        Scenes.Click("Boxes");
        Scenes.Click("Health");

        // With 9: box 3 at 8 is affordable (green, clickable) but box 4 is not (red price), level
        // 3 can be bought but level 4 cannot, and level 2 cannot be selected while closed. Box 1
        // shows Selected as the first-launch choice.
        Assert.Equal("$9", Get<Text>("Money").text);
        Assert.Equal("Price: 8$", Get<Text>("Box03Price").text);
        Assert.True(Clickable("Box03Buy"));
        Assert.Equal(Color.green, Get<Image>("Box03Buy").color);
        Assert.False(Clickable("Box04Buy"));
        Assert.Equal(Color.red, Get<Text>("Box04Price").color);
        Assert.True(Clickable("Heart02Buy"));
        Assert.Equal("Price: 1$", Get<Text>("HealthPrice").text);
        Assert.True(Clickable("Level03Buy"));
        Assert.False(Clickable("Level04Buy"));
        Assert.False(Clickable("Level02Select"));
        Assert.Equal("Selected", Label("Box01Select"));
    }

    [Fact]
    public void BuyingABoxTakesItsPriceAndShowsItsSelectButton()
    {
        Shop(10);
        Scenes.Click("Boxes");
        Scenes.Click("Box02Buy");

        // 10 - 3 = 7. The buy button and price disappear, and the select button reads Select.
        Assert.Equal(7, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("Box02isOpen"));
        Assert.Null(GameObject.Find("Box02Buy"));
        Assert.Null(GameObject.Find("Box02Price"));
        Assert.Equal("Select", Label("Box02Select"));
    }

    [Fact]
    public void SelectingABoxLocksItAndFreesTheOthers()
    {
        Shop(0, () => PlayerPrefs.SetInt("Box04isOpen", 1));
        Scenes.Click("Boxes");
        // Click reports whether the press went through: true here, false for the locked level
        // below.
        Assert.True(Scenes.Click("Box04Select"));

        Assert.Equal("Selected", Label("Box04Select"));
        Assert.False(Clickable("Box04Select"));
        Assert.Equal("Select", Label("Box01Select"));
        Assert.True(Clickable("Box01Select"));
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedBox"));
    }

    [Fact]
    public void BuyingAHeartTakesItsPriceAndMarksItBought()
    {
        Shop(5);
        Scenes.Click("Health");
        Scenes.Click("Heart02Buy");

        // 5 - 1 = 4, and HeartNumber goes from 1 to 2.
        Assert.Equal(4, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("HeartNumber"));
        Assert.Equal("Bought", Label("Heart02Buy"));
        Assert.False(Clickable("Heart02Buy"));
    }

    [Fact]
    public void AHeartCanBeBoughtOnlyAfterTheOneBefore()
    {
        Shop(50);
        Scenes.Click("Health");
        // Heart 3 needs heart 2 first. Its PreHeartNotBought marker shows until then, and buying
        // heart 2 unlocks heart 3 but not heart 4.
        Assert.False(Clickable("Heart03Buy"));
        Assert.NotNull(GameObject.Find("Heart03PreHeartNotBought"));

        Scenes.Click("Heart02Buy");
        Assert.True(Clickable("Heart03Buy"));
        Assert.False(Clickable("Heart04Buy"));
        Assert.Null(GameObject.Find("Heart03PreHeartNotBought"));
    }

    [Fact]
    public void BuyingAHealthUpgradeAppliesTheNextEntry()
    {
        Shop(10);
        Scenes.Click("Health");
        Scenes.Click("HealthBuy");

        // The first upgrade raises health from 0.1 to 0.2 for 1 (10 to 9) and moves the index to
        // 1. The label then names the next entry, 0.5.
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("HealthAmount"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentHealthUpgrade"));
        Assert.Equal(9, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal("Update to 0.5 health", Get<Text>("HealthNextUpgrade").text);
    }

    [Fact]
    public void AHealthUpgradePricedAtTheBalanceCanBeBought()
    {
        Shop(1);
        Scenes.Click("Health");
        // A balance equal to the price, 1, is expected to be enough, leaving 0.
        Assert.True(Clickable("HealthBuy"));
        Scenes.Click("HealthBuy");

        Assert.Equal(0.2f, PlayerPrefs.GetFloat("HealthAmount"));
        Assert.Equal(0, PlayerPrefs.GetFloat("PlayerMoney"));
    }

    [Fact]
    public void TheLastHealthUpgradeShowsTheMaximum()
    {
        Shop(100, () => PlayerPrefs.SetInt("CurrentHealthUpgrade", 2));
        Scenes.Click("Health");
        Scenes.Click("HealthBuy");

        // From index 2, one more purchase reaches health 1, the last entry. The label then shows
        // the maximum text, the button locks and the price is gone.
        Assert.Equal(1, PlayerPrefs.GetFloat("HealthAmount"));
        Assert.Equal("you reached the maximum upgrades of the health", Get<Text>("HealthNextUpgrade").text);
        Assert.False(Clickable("HealthBuy"));
        Assert.Null(GameObject.Find("HealthPrice"));
    }

    [Fact]
    public void BuyingALevelTakesItsPriceAndOpensIt()
    {
        Shop(6);
        Scenes.Click("Level03Buy");

        // 6 - 5 = 1, and level 3's select button replaces its buy button.
        Assert.Equal(1, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level03isOpen"));
        Assert.True(Clickable("Level03Select"));
        Assert.Null(GameObject.Find("Level03Buy"));
    }

    [Fact]
    public void SelectingALevelSavesIt()
    {
        Shop(0, () => PlayerPrefs.SetInt("Level02isOpen", 1));
        Scenes.Click("Level02Select");

        // Selecting level 2 saves 2, disables its own select button and frees level 1's.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.False(Clickable("Level02Select"));
        Assert.True(Clickable("Level01Select"));
    }

    [Fact]
    public void ALockedLevelCantBeSelected()
    {
        Shop(100);
        // 100 is more than enough money, but level 3 is not open, so the press fails and
        // SelectedLevel stays 1.
        Assert.False(Scenes.Click("Level03Select"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void MenusOpenAndCloseWithTheirArrowsAndTheHealthMenuMoves()
    {
        Shop(0);
        var shop = Get<ShopManager>("Shop");

        Scenes.Click("Boxes");
        Assert.True(shop.boxesMenuImage.activeSelf);
        Assert.True(shop.arrowBoxesAnimator.GetBool("MenuOpened"));
        // Opening the boxes menu moves the health button to menuOpenPosition, with the health menu
        // menuHealthPosition below it.
        Assert.Equal(shop.menuOpenPosition, shop.healthButton.transform.position.y);
        Assert.Equal(shop.menuOpenPosition - shop.menuHealthPosition, shop.healthMenuImage.transform.position.y);

        Scenes.Click("Health");
        Assert.True(shop.healthMenuImage.activeSelf);
        Assert.True(shop.arrowHealthAnimator.GetBool("MenuOpened"));

        // Both menus are open at this point, so pressing each once more closes it and returns the
        // health button to menuClosePosition.
        Scenes.Click("Boxes");
        Scenes.Click("Health");
        Assert.False(shop.boxesMenuImage.activeSelf);
        Assert.False(shop.healthMenuImage.activeSelf);
        Assert.False(shop.arrowHealthAnimator.GetBool("MenuOpened"));
        Assert.Equal(shop.menuClosePosition, shop.healthButton.transform.position.y);
    }

    [Theory]
    [InlineData("Play", 2)]
    [InlineData("Back", 0)]
    public void PlayAndBackSaveAndLoadTheirScene(string button, int scene)
    {
        Shop(5);
        var loadingScreen = Get<ShopManager>("Shop").loadingScreen;
        // The saved progress is cleared behind the shop's back; leaving writes the shop's state again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("IsFirstTime", 1);
        Scenes.Click(button);

        // Leaving writes the balance of 5 and the heart count of 1 back. The loading screen shows,
        // and the scene index becomes 1 for Play or 0 for Back.
        Assert.Equal(5, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("HeartNumber"));
        Assert.True(loadingScreen.activeSelf);
        Assert.Equal(scene, Application.loadedLevel);
    }
}
