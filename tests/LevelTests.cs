/*
 * Drives the game through Play's host commands and checks the level flow: the bus chosen in the
 * shop, the level picker, starting a level, following the route, fares at stops, winning, the
 * timer and crashes. Each test starts with Play.Begin, so prefs, money and the level to load are
 * reset and the money starts at 1500. The asserts depend on the order of the commands, since each
 * one builds on the state the previous ones left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TheGameShowsTheBusChosenInTheShop()
    {
        Play.Begin();
        Play.Do("click Shop", "click Next", "click Buy", "click Play");
        Assert.NotNull(Play.Find("Bus1"));
        Assert.Null(Play.Find("Bus0"));
    }

    [Fact]
    public void ThePickerOpensFrozenWithOnlyWonLevelsUnlocked()
    {
        Play.Begin();
        // Setting Lavel3 by hand marks level 3 as won, so the picker must unlock Level3 while
        // Level1, never set, stays locked behind Lock1.
        PlayerPrefs.SetInt("Lavel3", 1);
        Play.Do("click Shop", "click Play");
        // With timeScale at 0, Time.deltaTime is 0, so nothing timed moves until a level is
        // chosen.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Get<Button>("Level0").interactable);
        Assert.False(Play.Get<Button>("Level1").interactable);
        Assert.True(Play.Get<Image>("Lock1").enabled);
        Assert.True(Play.Get<Button>("Level3").interactable);
        // Clicking a locked level must leave the picker open.
        Play.Do("click Level1");
        Assert.NotNull(Play.Find("Levels"));
    }

    [Fact]
    public void ChoosingALevelStartsTheTimerAndLiftsTheCurtain()
    {
        Play.Begin();
        Play.StartLevel0();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Find("Levels"));
        Assert.NotNull(Play.Find("Stop0_1"));
        Assert.Null(Play.Find("Stop1_1"));
        // The one-second wait at the end of StartLevel0 has already run the timer down from its
        // start, so it lies between 58 and 59.5.
        Assert.InRange(LavelTimerBihaviur.instance.currTime, 58, 59.5f);
        Assert.False(Play.Get<Image>("Curtain").enabled);
        Assert.NotNull(Play.Find("HUD"));
        Assert.True(Play.Get<RCCCarControllerV2>("Bus").enabled);
    }

    [Fact]
    public void TheArrowAndMarkersLeadAlongTheRoute()
    {
        Play.Begin();
        Play.StartLevel0();
        Assert.Equal("M0_0", Arrow.instance.tar.name);
        Assert.Equal(new Vector3(0, -1, 200), Play.Get<LineRenderer>("M0_0").GetPosition(1));
        // From the point driven to, the arrow is expected to face exactly (-1, 0, 0).
        Play.Do("drive 100 100");
        Assert.Equal(new Vector3(-1, 0, 0), Play.Find("Arrow").transform.forward);
        // At 65 the marker is still there and at 75 it is gone, so it is taken between those two
        // points and the arrow moves on to M0_1.
        Play.Do("drive 0 65");
        Assert.NotNull(Play.Find("M0_0"));
        Play.Do("drive 0 75");
        Assert.Null(Play.Find("M0_0"));
        Assert.Equal("M0_1", Arrow.instance.tar.name);
        Play.Do("drive 0 180", "wait 1");
        Assert.NotNull(Play.Find("M0_1"));
        Play.Do("drive 0 200", "wait 1");
        Assert.Null(Play.Find("M0_1"));
        Assert.Equal("M0_2", Arrow.instance.tar.name);
        // With lastStation cleared, reaching Stop0_2 must not win, but the route is still removed.
        Play.Get<BasSttnBih>("Stop0_2").lastStation = false;
        Play.Do("drive 0 300", "wait 1");
        Assert.Null(Play.Find("Route0"));
        Play.Do("click LevelsButton", "click Level0", "wait 1");
        // Replaying the level with flagStation cleared on M0_2 checks that the route is removed
        // this way too.
        Play.Get<MarkerBihaviour>("M0_2").flagStation = false;
        Play.DriveRoute0();
        Play.Do("wait 1");
        Assert.Null(Play.Find("Route0"));
    }

    [Fact]
    public void AStandingBusPaysTheFareAddsTimeAndTheLastStopWins()
    {
        Play.Begin();
        Play.StartLevel0();
        // Twenty seconds are waited first so the timer sits well below its start and the 5 added
        // seconds are not cut by the cap.
        Play.Do("wait 20");
        Rigidbody bus = Play.Get<Rigidbody>("Bus");
        // A bus still moving at 5 along z gets no fare at the stop: the money stays at 1500.
        bus.velocity = new Vector3(0, 0, 5);
        Play.Do("drive 0 200");
        Assert.Equal(1500, MagazinController.countMoney);
        float before = LavelTimerBihaviur.instance.currTime;
        // Once the bus stands still, the same stop pays 50 (1500 becomes 1550) and adds close to 5
        // seconds.
        bus.velocity = Vector3.zero;
        Play.Do("drive 0 200");
        Assert.Equal("1550", Play.Text("GameMoney"));
        Assert.InRange(LavelTimerBihaviur.instance.currTime, before + 4.9f, before + 5);
        Assert.Null(Play.Find("Win"));
        Play.Do("drive 0 300");
        Assert.NotNull(Play.Find("Win"));
    }

    [Fact]
    public void WinningOpensAndSavesTheNextLevel()
    {
        Play.Begin();
        Play.StartLevel0();
        Play.DriveRoute0();
        Play.Do("wait 1");
        // Winning freezes time and saves Lavel1 as 1, which makes the next picker button
        // interactable.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Lavel1"));
        Assert.True(LavelPointsBihaviour.instance.buttonsLavel[1].interactable);
        Play.Do("click NextLevel");
        Assert.Equal(new Vector3(1000, 0, 0), Play.Find("Bus").transform.position);
        Assert.Equal(1, Time.timeScale);
        // After level 8 is started and won, NextLevel is expected to put the bus back at the
        // origin.
        Play.Do("send LavelPointsBihaviour ChoiceButton 8", "wait 1", "drive 8000 100", "drive 8000 200", "drive 8000 300", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Play.Do("click NextLevel");
        Assert.Equal(new Vector3(0, 0, 0), Play.Find("Bus").transform.position);
    }

    [Fact]
    public void TheTimerAddsTimeUpToItsStartLosesAtZeroAndRevivesAtHalf()
    {
        Play.Begin();
        Play.StartLevel0();
        // Reaching the stop right after the start adds time, but the timer stays capped at its
        // start of 60.
        Play.Do("drive 0 200");
        Assert.InRange(LavelTimerBihaviur.instance.currTime, 59.9f, 60);
        // After 59.9 seconds the timer is just above zero; 0.2 more reaches zero and shows Lose,
        // and Revive brings it back to 30, half of 60.
        Play.Do("wait 59.9");
        Assert.Null(Play.Find("Lose"));
        Play.Do("wait 0.2");
        Assert.NotNull(Play.Find("Lose"));
        Play.Do("click Revive");
        Assert.Null(Play.Find("Lose"));
        Assert.InRange(LavelTimerBihaviur.instance.currTime, 29.9f, 30);
    }

    [Fact]
    public void ACrashCostsMoneyButNeverBelowZero()
    {
        Play.Begin();
        Play.StartLevel0();
        // Each Crash costs 200 and is saved to the money pref: 1500 becomes 1300, and seven more
        // would reach -100, but the money stops at 0.
        Play.Do("send GameController Crash");
        Assert.Equal("1300", Play.Text("GameMoney"));
        Assert.Equal(1300, PlayerPrefs.GetInt("money"));
        for (int i = 0; i < 7; i++)
            Play.Do("send GameController Crash");
        Assert.Equal(0, MagazinController.countMoney);
    }
}
