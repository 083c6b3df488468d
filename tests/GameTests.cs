using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of JOBS.md, on the example's scenes; the stand-in's triggers deliver every touch.
public class GameTests
{
    public GameTests()
    {
        Scenes.Register();
        // PlayerPrefs is static and kept from one test to the next, so the high score is reset
        // here.
        PlayerPrefs.SetInt("Score", 0);
        Engine.LoadScene(1);
    }

    static Player Player => GameObject.Find("Player").GetComponent<Player>();
    /// <summary>
    /// Only objects in the scene list count, active or not, so the bubble prefab is never included.
    /// </summary>
    static T[] All<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
    /// <summary>
    /// This matches x exactly and throws unless exactly one seaweed stands there; the seaweeds
    /// stand at -14, -7, 0, 7 and 14.
    /// </summary>
    static Yosun SeaweedAt(float x) => All<Yosun>().Single(y => y.transform.position.x == x);
    static Dusman Predator(bool pirana) => All<Dusman>().Single(d => d.pirana == pirana);
    static bool[] MusicMuted() => new[] { "1", "2", "3" }.Select(m => GameObject.Find(m).GetComponent<AudioSource>().mute).ToArray();

    static string[] Hud()
    {
        var ui = GameObject.Find("UI").GetComponent<UI>();
        return new[] { ui.kiloText.text, ui.CanText.text, ui.Sureist.text, ui.High.text, ui.Your.text };
    }

    /// <summary>
    /// The first step of a new key set reports newly held keys as pressed and dropped keys as
    /// released.
    /// </summary>
    static void Hold(int frames, params KeyCode[] keys)
    {
        Engine.Held.Clear();
        Engine.Held.UnionWith(keys);
        for (int i = 0; i < frames; i++) Engine.Step();
    }

    /// <summary>
    /// The player stays on the target after the frame, so only an enter happens here.
    /// </summary>
    static void Touch(Component target)
    {
        Player.transform.position = target.transform.position;
        Hold(1);
    }

    // The non-piranha predator is put on the player for a frame, then far off.
    static void Bite(params KeyCode[] keys)
    {
        // Putting it back at its start x of 40 on the second frame ends the overlap with the keys
        // unchanged, so a held Space is not released.
        Predator(false).transform.position = Player.transform.position;
        Hold(1, keys);
        Predator(false).transform.position = new Vector3(40, 0, 0);
        Hold(1, keys);
    }

    [Fact]
    public void MenuSetsTimeRunningPlaysAndQuits()
    {
        Time.timeScale = 0;
        Engine.LoadScene(0);
        Assert.Equal(1, Time.timeScale);
        var menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
        menu.Exit();
        Assert.True(Engine.Quit);
        Engine.Quit = false;
        menu.Play();
        Hold(1);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void SwimMovesInBoundsWithBubblesAndOneSwimSound()
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Hold(30, KeyCode.D);
            // 30 steps are half a second, so an x of 2 means 4 units a second to the right.
            Assert.Equal(2, Player.transform.position.x, 3);
            var particles = GameObject.Find("21").GetComponent<ParticleSystem>();
            Assert.True(particles.enableEmission);
            Hold(70);
            Assert.False(particles.enableEmission);
            Assert.Single(output.ToString().Split('\n'), line => line == "sound: swim");
        }
        finally
        {
            Console.SetOut(console);
        }
        // 600 steps are ten seconds, enough to reach the limits from anywhere, and exact equality
        // shows the position is held at those values.
        Hold(600, KeyCode.W, KeyCode.D);
        Assert.Equal((17f, 2.7f), (Player.transform.position.x, Player.transform.position.y));
        Hold(600, KeyCode.S, KeyCode.A);
        Assert.Equal((-17f, -4f), (Player.transform.position.x, Player.transform.position.y));
    }

    [Fact]
    public void ShellHeldStopsTheSwimmerAndPredatorsAndReleaseOpensIt()
    {
        Hold(20, KeyCode.Space, KeyCode.D);
        Assert.True(Player.Kabuk);
        Assert.Equal(0, Player.transform.position.x);
        Assert.True(Player.animator.GetBool("Kapanma"));
        Assert.True(GameObject.Find("shell").GetComponent<AudioSource>().isPlaying);
        Bite(KeyCode.Space, KeyCode.D);
        Assert.Equal(3, Player.Can);
        // Dropping Space while keeping D makes this frame a key-up for Space only.
        Hold(1, KeyCode.D);
        Assert.False(Player.Kabuk);
        Assert.False(Player.animator.GetBool("Kapanma"));
    }

    [Fact]
    public void SeaweedIsEatenToStageTwoAndGrowsBackOutOfView()
    {
        var yosun = SeaweedAt(0);
        Touch(yosun);
        Assert.Equal(2, Player.kilo);
        Assert.Equal(new[] { false, false, true, false }, yosun.Yosunlar.Select(s => s.activeSelf));
        Assert.True(GameObject.Find("eat").GetComponent<AudioSource>().isPlaying);
        Player.transform.position = new Vector3(17, 0, 0);
        Hold(60);
        Assert.Equal(new[] { false, false, false, true }, yosun.Yosunlar.Select(s => s.activeSelf));
    }

    [Fact]
    public void FriendlyFishIsEatenAndMovedToARandomSpot()
    {
        var fish = All<Dost>()[0];
        fish.transform.position = Player.transform.position = new Vector3(0.5f, 0.5f, 0);
        Hold(1);
        Assert.Equal(20, Player.kilo);
        var spot = fish.transform.position;
        Assert.Equal(MathF.Round(spot.x), spot.x);
        Assert.InRange(spot.y, -1, 5);
    }

    [Fact]
    public void FriendlyFishKeepsItsStartSizeRerollsAndLeavesBorders()
    {
        Player.kilo = 2000;
        Hold(150);
        var fish = All<Dost>()[0];
        Assert.Equal(0.2f, fish.transform.localScale.x);
        Assert.InRange(fish.Sure, 1.5f, 2.5f);
        // Every re-roll swims each way at 0.2 to 0.4, never standing still; some go toward +x or +y.
        var speeds = new List<float>();
        for (int i = 0; i < 4; i++, Hold(150)) speeds.AddRange(All<Dost>().SelectMany(f => new[] { f.Hizi1, f.Hizi2 }));
        Assert.All(speeds, v => Assert.InRange(Math.Abs(v), 0.2f, 0.4f));
        Assert.Contains(speeds, v => v > 0);
        fish.transform.position = new Vector3(-18, 0, 0);
        Hold(1);
        Assert.InRange(fish.transform.position.x, -15, 14);
    }

    [Fact]
    public void OysterDoublesSeaweedAndFishForTenSecondsAndHidesForThirty()
    {
        var oyster = All<istiritye>()[0];
        // The oyster is moved off x 0 so that the 1 by 1 player on it misses the seaweed at (0,
        // -4.5): at x 3.5 the gap doubled is 7, more than the 2 that the two widths add up to.
        oyster.transform.position = new Vector3(3.5f, -4, 0);
        Touch(oyster);
        Hold(1);
        Assert.Equal("10", Hud()[2]);
        Assert.False(oyster.GetComponent<SpriteRenderer>().enabled);
        Touch(SeaweedAt(0));
        Touch(All<Dost>()[0]);
        // 44 is twice the 2 from a seaweed plus twice the 20 from a fish, the amounts the
        // unboosted tests above find.
        Assert.Equal(44, Player.kilo);
        // 600 steps end the ten boosted seconds, and the 1200 after them make up the thirty
        // seconds the oyster stays hidden.
        Hold(600);
        Assert.Equal((1, "0"), (Player.PuanKatsayisi, Hud()[2]));
        Hold(1200);
        Assert.True(oyster.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(-4, oyster.transform.position.y);
    }

    [Fact]
    public void GrowthFollowsKiloAndTiersAt500And3000SwitchMusicAndTrimming()
    {
        // At exactly 500 track 1 still plays.
        Player.kilo = 500;
        Hold(1);
        Assert.Equal(new[] { false, true, true }, MusicMuted());
        Player.kilo = 1000;
        Touch(SeaweedAt(0));
        Assert.Equal(0.35f, Player.transform.localScale.x, 3);
        Assert.Equal(new[] { true, false, true }, MusicMuted());
        Assert.True(SeaweedAt(0).Yosunlar[1].activeSelf);
        Player.kilo = 3001;
        Touch(SeaweedAt(7));
        Assert.Equal(0.5f, Player.transform.localScale.x);
        Assert.Equal(new[] { true, true, false }, MusicMuted());
        Assert.True(SeaweedAt(7).Yosunlar[0].activeSelf);
    }

    [Fact]
    public void PredatorsOutsizeChaseOpenMouthsStopTurningAndStartAgain()
    {
        var dusman = Predator(false);
        Hold(1);
        Assert.Equal((0.7f, 0.5f), (dusman.transform.localScale.x, Predator(true).transform.localScale.x));
        Assert.True(dusman.Kapa.activeSelf && !dusman.Ac.activeSelf);
        // From (3, 3) it starts sqrt(18), about 4.24, from the player at the origin. The range
        // asks for about 0.7 less after half a second, below the SaldiriMesafesi of 4 set in
        // Scenes.
        dusman.transform.position = new Vector3(3, 3, 0);
        Hold(30);
        Assert.InRange(dusman.Mesafe, 3.4f, 3.6f);
        Assert.True(dusman.Ac.activeSelf && !dusman.Kapa.activeSelf);
        dusman.transform.position = new Vector3(0, 1.9f, 0);
        Hold(1);
        var heading = dusman.transform.rotation.angleZ;
        Player.transform.position = new Vector3(-5, 0, 0);
        Hold(1);
        Assert.Equal(heading, dusman.transform.rotation.angleZ);
        // Each predator is placed far past its start on its own side, and after one frame it is
        // back at the start x set in Scenes.
        dusman.transform.position = new Vector3(50, 0, 0);
        Predator(true).transform.position = new Vector3(-50, 0, 0);
        Hold(1);
        Assert.True(dusman.Saldiri);
        Assert.Equal((40f, -25f), (dusman.transform.position.x, Predator(true).transform.position.x));
    }

    [Fact]
    public void PredatorTouchCostsALifeAndTheLastEndsTheGame()
    {
        Bite();
        Assert.Equal(2, Player.Can);
        Hold(12);
        Assert.Equal(0.5f, Player.GetComponent<SpriteRenderer>().color.a);
        Player.Can = 0;
        Player.kilo = 123;
        // With no lives left the next bite ends the game and stores kilo 123 as the score, since
        // the stored value was 0.
        Bite();
        Assert.True(Player.oyunbitti && Player.Panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(123, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void RestartKeepsTheHighScoreAndMainMenuAndEscapeLoadTheMenu()
    {
        Player.Can = 0;
        Player.kilo = 100;
        Bite();
        Player.Restart();
        Hold(1);
        Assert.Equal((1, 3f, false, 1f), (Application.loadedLevel, Player.Can, Player.Panel.activeSelf, Time.timeScale));
        Player.Can = 0;
        Player.kilo = 50;
        Bite();
        // The lower 50 does not replace the stored 100.
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        Player.MainMenu();
        Hold(1);
        Assert.Equal(0, Application.loadedLevel);
        Engine.LoadScene(1);
        Hold(1, KeyCode.Escape);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HudShowsEveryFrameAndNoOysterTimeAfterGameOver()
    {
        PlayerPrefs.SetInt("Score", 77);
        Player.kilo = 40;
        Player.Can = 2;
        Hold(1);
        // In Hud's order the texts are kilo, lives, oyster, high and score.
        Assert.Equal(new[] { "40", "2X", "0", "77", "40" }, Hud());
        var oyster = All<istiritye>()[0];
        oyster.transform.position = new Vector3(3.5f, -4, 0);
        Touch(oyster);
        Player.Can = 0;
        Bite();
        Hold(60);
        Assert.True(Player.istiridyesuresi > 0);
        Assert.Equal("0", Hud()[2]);
    }

    [Fact]
    public void CameraClosesATenthOfTheGapOnXOnly()
    {
        Player.transform.position = new Vector3(10, 2, 0);
        Hold(1);
        var camera = GameObject.Find("Camera").transform.position;
        // TakipHizi is 0.1, so one frame moves the camera a tenth of the 10-unit gap, to x 1,
        // while y stays 0.
        Assert.Equal((1f, 0f), (MathF.Round(camera.x, 3), camera.y));
    }

    [Fact]
    public void BubblesRiseSwayAndGoAfterTwelveSeconds()
    {
        Hold(1);
        var first = All<Boloncuk>().Single();
        Assert.InRange(first.transform.position.x, -6, 7);
        Assert.InRange(first.transform.localScale.x, 0.04f, 0.08f);
        var sway = first.YanHizi;
        // BaloncukSSure and YanSure are both 1 in Scenes, and 62 steps are just over one second.
        Hold(61);
        Assert.Equal(2, All<Boloncuk>().Length);
        Assert.InRange(first.transform.position.y, -5.8f, -5.6f);
        Assert.Equal(-sway, first.YanHizi);
        Hold(700);
        Assert.DoesNotContain(first, All<Boloncuk>());
    }
}
