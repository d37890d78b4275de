/*
 * Loads the main menu through Play.Launch, which clears PlayerPrefs and writes the first-launch
 * values, and presses its buttons by name with Scenes.Click. Results are read back from
 * PlayerPrefs, AudioListener.volume, Engine.QuitRequested, Application.loadedLevel and the menu's
 * own components.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Jobs 1 to 6: the main menu, scene 0.</summary>
public class MainMenuTests
{
    [Fact]
    public void FirstLaunchWritesStartingValuesOnceAndALaterLaunchKeepsProgress()
    {
        Launch(0);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFirstTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBox"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("HealthAmount"));

        PlayerPrefs.SetFloat("PlayerMoney", 7);
        // Loading scene 0 again stands in for a later launch. With IsFirstTime already 1, it must
        // leave the 7 in place.
        Engine.Load(0);
        Assert.Equal(7, PlayerPrefs.GetFloat("PlayerMoney"));
    }

    [Fact]
    public void PlayClicksShowsLoadingScreenAndLoadsTheShop()
    {
        Launch(0);
        var menu = Get<MainMenuManager>("MainMenu");
        // Play must start the menu's own AudioSource and show loadingScreen, then load scene 1.
        Scenes.Click("Play");
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        Assert.True(menu.loadingScreen.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ExitClicksShowsLoadingScreenAndQuits()
    {
        Launch(0);
        var menu = Get<MainMenuManager>("MainMenu");
        Scenes.Click("Exit");
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        Assert.True(menu.loadingScreen.activeSelf);
        // In the stub, Quit only sets this flag, and Launch clears it for every test.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ResetAllWritesTheStartingValuesAgain()
    {
        // Every value a player can change is saved away from its start before the menu loads.
        // After Reset, each must be back at its first-launch value, or 0 where none is written.
        Launch(0, () =>
        {
            PlayerPrefs.SetFloat("PlayerMoney", 50);
            PlayerPrefs.SetInt("Box03isOpen", 1);
            PlayerPrefs.SetInt("SelectedBox", 3);
            PlayerPrefs.SetInt("HeartNumber", 4);
            PlayerPrefs.SetFloat("HealthAmount", 2);
            PlayerPrefs.SetInt("CurrentHealthUpgrade", 3);
            PlayerPrefs.SetInt("SelectedLevel", 5);
            PlayerPrefs.SetInt("Level05isOpen", 1);
        });
        // Options is pressed first, because Reset is pressed only once the options panel is open.
        Scenes.Click("Options");
        Scenes.Click("Reset");

        Assert.Equal(0, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("Box03isOpen"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBox"));
        Assert.Equal(1, PlayerPrefs.GetInt("HeartNumber"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("HealthAmount"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentHealthUpgrade"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level05isOpen"));
    }

    [Fact]
    public void OptionsButtonOpensAndClosesThePanel()
    {
        Launch(0);
        Scenes.Click("Options");
        Assert.NotNull(GameObject.Find("OptionsPanel"));
        Scenes.Click("Options");
        Assert.Null(GameObject.Find("OptionsPanel"));
    }

    [Fact]
    public void MuteTurnsTheVolumeOffAndOn()
    {
        Launch(0);
        Scenes.Click("Options");
        // Each press flips the global AudioListener.volume between 0 and 1. Launch sets it back to
        // 1 before every test.
        Scenes.Click("Mute");
        Assert.Equal(0, AudioListener.volume);
        Scenes.Click("Mute");
        Assert.Equal(1, AudioListener.volume);
    }
}
