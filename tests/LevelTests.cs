// Each level and hint played through the example as a player would, asserting on what it records.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a command line through Play.Run, then inspects the scene the last run left
/// loaded, since engine state is static and outlives the call.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with no saved progress and
    /// Language 1, while other PlayerPrefs keys carry over.
    /// </summary>
    public LevelTests()
    {
        PlayerPrefs.SetInt("Levels", 0);
        PlayerPrefs.SetInt("Language", 1);
    }

    /// <summary>
    /// A typo in a command, or a named object that is hidden when a command reaches it, fails here
    /// rather than at the later asserts.
    /// </summary>
    static void Run(string line)
    {
        Assert.Equal(0, Play.Run(line.Split(' ')));
    }

    /// <summary>
    /// Find gives null only where objects of that name exist and all are inactive; for a name the
    /// level never made, Find makes an active object on demand.
    /// </summary>
    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Theory]
    [InlineData("Medical click Candy wait 1.1", 2)]
    [InlineData("Bomb click Red wait 0.6 click Blue wait 0.6 click Green wait 1.1", 3)]
    [InlineData("Shower move Red 0 0 move Blue 4 0 move RedSpot 0 3 move BlueSpot 4 -3 drag Red 0 3 drag Blue 4 -3 drag Red 4 0 drag Blue 0 0 wait 4.5", 4)]
    [InlineData("Kitchen click Pizza click Egg click Poison wait 1.1", 5)]
    [InlineData("Orest wait 0.1 click Girl wait 1.1", 6)]
    [InlineData("Fly move FlyGO 0 0 move Monitor 0 0 wait 0.1 move FlyGO 4 4 wait 0.1 click FlyGO wait 1", 7)]
    [InlineData("SkatePark move SkateParkControll 0 0 anim Man Lose click Nikon move Man 0 0 anim Man Man click Nikon wait 2", 8)]
    [InlineData("Pool click Drink click Fry click Burger click PoolInput anim FatHero Win wait 1.1", 9)]
    [InlineData("Gym move GRight 0 -2 move RTrigger 0 2 move GLeft 3 -2 move LTrigger 3 2 wait 4.6 drag GRight 0 2 drag GLeft 3 2 wait 4.2", 10)]
    [InlineData("Park click Spot2 click Spot2 wait 0.4 click Spot3 wait 0.4 click Spot4 wait 0.4 click Spot5 wait 0.4 click Spot6 wait 1.1", 12)]
    [InlineData("Programmers anim Prog2 Think click Input wait 1.1", 13)]
    [InlineData("Cosmos wait 5.1", 14)]
    [InlineData("Office move Sheff 0 0 move Stand2 0 0 wait 0.1 click InputGO move Sheff 5 0 wait 0.1 click InputGO wait 4.1", 15)]
    public void WonLevelShowsWinPanelAndRaisesProgressButNeverLowersIt(string line, int level)
    {
        Run(line);
        Assert.True(Shown("WinPanel"));
        // This passes only if the level holds an inactive LosePanel, because were there none, Find
        // would make an active one.
        Assert.False(Shown("LosePanel"));
        Assert.Equal(level, PlayerPrefs.GetInt("Levels"));

        // The second run reloads the scene, clearing objects and schedules, but PlayerPrefs
        // persist, so 20 must survive a second win.
        PlayerPrefs.SetInt("Levels", 20);
        Run(line);
        Assert.Equal(20, PlayerPrefs.GetInt("Levels"));
    }

    [Theory]
    [InlineData("Medical click LSD wait 1.1")]
    [InlineData("Bomb click Blue wait 1.6")]
    [InlineData("Kitchen click Meat click Egg click Poison wait 1.1")]
    [InlineData("Orest wait 0.1 click Orest wait 1.1")]
    [InlineData("Fly click FlyGO wait 1")]
    [InlineData("SkatePark move SkateParkControll 0 0 anim Man Man click Nikon wait 2")]
    [InlineData("Pool click PoolInput anim SlimHero Lose wait 1.1")]
    [InlineData("Gym move GRight 0 -2 move RTrigger 0 2 drag GRight 0 2")]
    [InlineData("Park click Luk1 wait 1.1")]
    [InlineData("Programmers click Input wait 0.6")]
    [InlineData("Cosmos click Button wait 5.1")]
    [InlineData("Office click InputGO wait 4.1")]
    [InlineData("Bicycle anim NewTerrain FinishAnim wait 0.1 click Die wait 3.1")]
    [InlineData("Bicycle move Hero -2.5 -1 tilt 1 wait 1.5")]
    public void LostLevelShowsLosePanelAndKeepsProgress(string line)
    {
        Run(line);
        Assert.True(Shown("LosePanel"));
        Assert.False(Shown("WinPanel"));
        // 0 is the value the constructor set, so any saving of progress during the loss fails
        // this.
        Assert.Equal(0, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void BicycleWonByTheSignSavesProgressAndGoesToTheMenu()
    {
        Run("Bicycle anim NewTerrain FinishAnim wait 0.1 click Win wait 3.1");
        // A scene load asked for during a frame takes effect at that frame's end, so by the time
        // Run returns the active scene name is already the new one.
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(15, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void ShowerTapDroppedOnTheOtherIsLetGoBackToItsSpot()
    {
        Run("Shower move Red 0 0 move Blue 4 0 move RedSpot 0 3 drag Red 0 3 drag Red 4 0 wait 5");
        // Red went to RedSpot at (0, 3) and was then dragged onto Blue at (4, 0); y back at 3
        // after the five-second wait shows it returned to its spot.
        Assert.Equal(3, GameObject.Find("Red").transform.position.y);
        Assert.False(Shown("WinPanel"));
    }

    [Fact]
    public void HintPressedBeforeTheGlowIsReadyDoesNothing()
    {
        // Without "anim HintLight WhiteYellow", the stub's Animator stays in its empty first state
        // for the whole run.
        Run("Medical wait 0.1 send Hint HintInput");
        Assert.False(Shown("HintImage"));
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1, "HintEngText", "HintRuText")]
    [InlineData(2, "HintRuText", "HintEngText")]
    public void HintOpensInTheSavedLanguageWithPlayPaused(int language, string shownText, string hiddenText)
    {
        // pref comes before any frame, so the language is saved before any script's Start runs.
        Run($"Medical pref Language {language} anim HintLight WhiteYellow wait 0.1 send Hint HintInput");
        Assert.True(Shown("HintImage"));
        Assert.True(Shown(shownText));
        Assert.False(Shown(hiddenText));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SecondHintPressClosesItAndTheNextWaitsForTheGlowAgain()
    {
        Run("Medical anim HintLight WhiteYellow wait 0.1 send Hint HintInput send Hint HintInput wait 0.1 send Hint HintInput");
        Assert.False(Shown("HintImage"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level11HintShowsTheMarkersWhilePausedAndHidesThemOnTheNextPress()
    {
        var markers = Enumerable.Range(1, 5).Select(i => "HintLight" + i).ToArray();
        Run("Level11 anim HintLight WhiteYellow wait 0.1 send Hint HintInput");
        Assert.All(markers, marker => Assert.True(Shown(marker)));
        Assert.Equal(0, Time.timeScale);

        // The second Run reloads Level11 from scratch, so the markers checked after it come from
        // the new scene.
        Run("Level11 anim HintLight WhiteYellow wait 0.1 send Hint HintInput send Hint HintInput");
        Assert.All(markers, marker => Assert.False(Shown(marker)));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PodskazkaShowsHelpTextWhileTheTriggerTouchesIt()
    {
        Run("PodskazkaSM move TriggerforTP 0 0 move PodskazkaSM 0 0 wait 0.1");
        Assert.True(Shown("HelpText"));

        // (3, 3) is more than a unit from (0, 0) on both axes, so the pair stops touching and the
        // exit message follows on the next frame.
        Run("PodskazkaSM move TriggerforTP 0 0 move PodskazkaSM 0 0 wait 0.1 move TriggerforTP 3 3 wait 0.1");
        Assert.False(Shown("HelpText"));
    }

    [Theory]
    [InlineData(1, "Bomb_2")]
    [InlineData(2, "Bomb_3")]
    public void BombWireLabelFollowsTheLanguage(int language, string sprite)
    {
        Run($"Bomb pref Language {language} wait 0.1");
        // The expected names come from the stub's Resources.LoadAll, which names a sheet's sprites
        // Bomb_0 to Bomb_7.
        Assert.Equal(sprite, GameObject.Find("RedString").GetComponent<SpriteRenderer>().sprite.name);
    }
}
