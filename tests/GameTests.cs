/*
 * Each test starts from a cleared PlayerPrefs through Play.Launch, writes its own saved values,
 * loads scene 2 and drives it with Engine.Run and Engine.Frame. It then checks what the round
 * shows and saves. Drop takes a note prefab from the scene's MoneySpawner, places it just above
 * its target and lets half a second pass, so each note is caught or burnt on its own.
 * TwoHeartsHitBy75Cents and GameOver are shared starting states: the carry-over test and the
 * button tests continue from where those helpers leave the round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Jobs 17 to 23: a round, scene 2, with the example's box, fire and money.</summary>
public class GameTests
{
    /// <summary>
    /// The changes run after the main menu has written the first-launch values and before scene 2
    /// loads, so they override those values for this round only.
    /// </summary>
    static void Round(System.Action changes = null)
    {
        Launch(2, changes);
    }

    /// <summary>Drops one of the spawner's notes from just above the box (x 0) or the fire (x 5).</summary>
    static void Drop(System.Func<MoneySpawner, GameObject> note, float x)
    {
        // The prefab is read from the MoneySpawner component in the loaded scene, so the note
        // carries whatever components that prefab has.
        var prefab = note(Get<MoneySpawner>("MoneySpawner"));
        // The start height follows the target: y -2 above the box at x 0, and y -7 above the fire
        // for any other x.
        Object.Instantiate(prefab, new Vector3(x, x == 0 ? -2 : -7, 0), Quaternion.identity);
        // Half a second of game time is about 30 of the stub's fixed 1/60 s frames.
        Engine.Run(0.5f);
    }

    /// <summary>
    /// A heart beyond HeartNumber is expected at alpha 0. A damaged heart's alpha matches its
    /// remaining health, for example 0.25 after a 0.75 hit.
    /// </summary>
    static float Alpha(int heart)
    {
        return Get<Image>("Heart" + heart).color.a;
    }

    /// <summary>
    /// Box 3, two hearts and 0.5 health are saved. The box under boxParent must be a Box03 clone,
    /// heart 2 visible, heart 3 hidden, and every currentHealth entry must start at HealthAmount.
    /// </summary>
    [Fact]
    public void RoundStartsWithTheSelectedBoxEmptyMoneyAndFullHearts()
    {
        Round(() =>
        {
            PlayerPrefs.SetInt("SelectedBox", 3);
            PlayerPrefs.SetInt("HeartNumber", 2);
            PlayerPrefs.SetFloat("HealthAmount", 0.5f);
        });
        var manager = Get<GameManager>("GameManager");

        Assert.Equal("Box03(Clone)", manager.boxParent.transform.GetComponentInChildren<BoxBrain>().gameObject.name);
        Assert.Equal("0$", Get<Text>("Money").text);
        Assert.True(Alpha(2) > 0);
        Assert.Equal(0, Alpha(3));
        Assert.All(manager.currentHealth, h => Assert.Equal(0.5f, h));
    }

    /// <summary>
    /// With no level change, a Cent5 note is expected by 1.1 s but no Cent10 yet. By 2.2 s a second
    /// Cent5 and a Cent10 must exist.
    /// </summary>
    [Fact]
    public void MoneyDropsAtTheLevelsRateWithinTheSpawnersWidthAndFalls()
    {
        Round();
        var spawner = GameObject.Find("MoneySpawner").transform;
        Engine.Run(1.1f);
        var note = GameObject.Find("Cent5(Clone)");
        Assert.Equal(spawner.position.y, note.transform.position.y, 0.1);
        // The range ±localScale.x / 2.2 lies a little inside the spawner's half width.
        Assert.InRange(note.transform.position.x, -spawner.localScale.x / 2.2f, spawner.localScale.x / 2.2f);
        Assert.Null(GameObject.Find("Cent10(Clone)"));

        Engine.Run(1.1f);
        // The first note appeared at about 1.1 s. Another 1.1 s later it should be about 3.3
        // lower, a fall of about 3 units a second, within 0.2.
        Assert.Equal(spawner.position.y - 3.3, note.transform.position.y, 0.2);
        Assert.Equal(2, Engine.ActiveObjects.Count(o => o.name == "Cent5(Clone)"));
        Assert.NotNull(GameObject.Find("Cent10(Clone)"));
    }

    [Fact]
    public void NothingDropsForALevelOutsideOneToFive()
    {
        // Level 6 gives no drops, so after 10 s no object may carry MoneyMovement.
        Round(() => PlayerPrefs.SetInt("SelectedLevel", 6));
        Engine.Run(10);
        Assert.DoesNotContain(Engine.ActiveObjects, o => o.GetComponent<MoneyMovement>() != null);
    }

    [Fact]
    public void WhilePausedNothingDropsAndMoneyFreezes()
    {
        Round();
        Engine.Run(1.5f);
        var note = GameObject.Find("Cent5(Clone)").transform;
        GameManager.isPaused = true;
        // One frame runs after pausing, so y is read once the scripts have seen the flag. The next
        // 3 s must change neither y nor the number of notes.
        Engine.Frame();
        float y = note.position.y;

        Engine.Run(3);
        Assert.Equal(y, note.position.y);
        // At 1.5 s only the first Cent5 exists, and no note may be added while paused.
        Assert.Single(Engine.ActiveObjects, o => o.GetComponent<MoneyMovement>() != null);
    }

    [Fact]
    public void CaughtMoneyIsAddedWithTheBoxSoundAndDisappears()
    {
        Round();
        // At x 0 the note lands in Box01, the box a fresh launch selects.
        Drop(s => s.dollar2, 0);

        Assert.Equal("2$", Get<Text>("Money").text);
        // The sound comes from the box clone's own AudioSource. The stub only marks it as playing.
        Assert.True(Get<AudioSource>("Box01(Clone)").isPlaying);
        Assert.Null(GameObject.Find("Dollar2(Clone)"));
    }

    /// <summary>
    /// Two full hearts (health 1 each) and one 75-cent note into the fire.
    /// </summary>
    static void TwoHeartsHitBy75Cents()
    {
        Round(() =>
        {
            PlayerPrefs.SetInt("HeartNumber", 2);
            PlayerPrefs.SetFloat("HealthAmount", 1);
        });
        Drop(s => s.cent75, 5);
    }

    [Fact]
    public void BurntMoneyTakesHealthFromTheLastLivingHeart()
    {
        TwoHeartsHitBy75Cents();

        var manager = Get<GameManager>("GameManager");
        // Damage comes off the last heart first: 1 - 0.75 = 0.25 at index 1, while index 0 stays
        // at 1.
        Assert.Equal(0.25f, manager.currentHealth[1], 4);
        Assert.Equal(1, manager.currentHealth[0]);
        Assert.Equal(0.25f, Alpha(2), 4);
        Assert.Null(GameObject.Find("Cent75(Clone)"));
    }

    [Fact]
    public void DamageBeyondAHeartCarriesOverToTheNext()
    {
        TwoHeartsHitBy75Cents();
        // The 50 cents use up the last 0.25 of heart 2 and carry 0.25 into heart 1, which drops to
        // 1 - 0.25 = 0.75.
        Drop(s => s.cent50, 5);

        Assert.Equal(0.75f, Get<GameManager>("GameManager").currentHealth[0], 4);
        Assert.Equal(0.75f, Alpha(1), 4);
        // Heart 1 still holds health, so the round must not be over.
        Assert.Null(GameObject.Find("GameOverPanel"));
    }

    /// <summary>
    /// Starts with 10 saved, catches 2 dollars in the box, then burns 1 dollar against the first
    /// launch's single heart of 0.1 health, which empties it.
    /// </summary>
    static GameManager GameOver()
    {
        Round(() => PlayerPrefs.SetFloat("PlayerMoney", 10));
        var manager = Get<GameManager>("GameManager");
        Drop(s => s.dollar2, 0);
        Drop(s => s.dollar1, 5);
        return manager;
    }

    [Fact]
    public void EmptyingTheLastHeartEndsTheRoundAndSavesTheMoney()
    {
        GameOver();

        // The round's 2 caught dollars are added to the 10 saved. Both the saved value and the
        // text show 12, and the gain text shows +2.
        Assert.True(GameManager.isPaused);
        Assert.NotNull(GameObject.Find("Ad"));
        Assert.Equal(12, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal("Money = 12$", Get<Text>("OverallMoney").text);
        Assert.Equal("+2$", Get<Text>("AddedMoney").text);
    }

    [Fact]
    public void TwoNotesBurningAsTheLastHeartEmptiesSaveTheRoundOnce()
    {
        Round(() => PlayerPrefs.SetFloat("PlayerMoney", 10));
        Drop(s => s.dollar2, 0);
        // A second dollar is placed at x 4 without running time, so it burns during the same run
        // as the dropped one. The total must still be 10 + 2 = 12, saved only once.
        Object.Instantiate(Get<MoneySpawner>("MoneySpawner").dollar1, new Vector3(4, -7, 0), Quaternion.identity);
        Drop(s => s.dollar1, 5);

        Assert.Equal(12, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal("Money = 12$", Get<Text>("OverallMoney").text);
    }

    [Fact]
    public void BurningWithMoreThanFiveSavedHeartsRaisesNoError()
    {
        Round(() => PlayerPrefs.SetInt("HeartNumber", 6));
        // Log captures console output, and the stub's LogError adds an ERROR: prefix, so this
        // catches any error logged while the note burns.
        string log = Log(() => Drop(s => s.cent5, 5));
        Assert.DoesNotContain("ERROR", log);
    }

    [Theory]
    [InlineData("MainMenu", 0)]
    [InlineData("Shop", 1)]
    [InlineData("Restart", 2)]
    public void AfterTheRoundEachButtonShowsLoadingAndLoadsItsScene(string button, int scene)
    {
        // A round is ended first so the game-over buttons exist. GameOver returns the manager
        // whose loadingScreen is then checked.
        var loadingScreen = GameOver().loadingScreen;
        Scenes.Click(button);

        Assert.True(loadingScreen.activeSelf);
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void TheLightTakesTheSelectedLevelsColourAndAnyOtherLevelOnlyLogsAnError()
    {
        Round(() => PlayerPrefs.SetInt("SelectedLevel", 3));
        var light = Get<ColorManager>("Light");
        // Level 3 maps to colors[2]: the list counts from index 0 for level 1.
        Assert.Equal(light.colors[2], light.GetComponent<Renderer>().material.GetColor("_Color"));

        // Round runs again inside Log, so anything the scene prints for level 6 is captured. The
        // light keeps the stub material's white default.
        string log = Log(() => Round(() => PlayerPrefs.SetInt("SelectedLevel", 6)));
        Assert.Contains("ERROR: LightManagerError", log);
        Assert.Equal(Color.white, Get<Renderer>("Light").material.GetColor("_Color"));
    }
}
