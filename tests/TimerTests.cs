/*
 * Registers timers on a newly launched game. The tests check when each callback fires and whether
 * its key is still registered, over frames, across a quit and relaunch, and for a zero-length
 * timer.
 */
using SecureData;
using Xunit;

/// <summary>The persistent countdown timers.</summary>
public class TimerTests
{
    [Fact]
    public void TimerFiresWhenItsTimeHasRunWithTheFrames()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        int l_fired = 0;
        GameManager.Instance.TimerMgr.RegisterTimeEvent("delivery", () => l_fired++, TimerManager.eUnitType.SECONDS, 1);

        // Twenty frames fall short of the one-second timer, while forty pass it.
        GameBoot.Step(20);
        Assert.Equal(0, l_fired);
        GameBoot.Step(20);
        Assert.Equal(1, l_fired);
        string l_key = "delivery";
        // Once the timer fires, its key is removed.
        Assert.False(GameManager.Instance.TimerMgr.IsKeyExist(ref l_key));
    }

    [Fact]
    public void TimerSurvivesQuitAndRelaunchWithItsEndTime()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        GameManager.Instance.TimerMgr.RegisterTimeEvent("refill", () => { }, TimerManager.eUnitType.MINUTES, 30);
        GameBoot.Quit();

        GameBoot.Launch(1);
        TimerManager l_timers = GameManager.Instance.TimerMgr;
        string l_key = "refill";
        Assert.True(l_timers.IsKeyExist(ref l_key));
        double l_remaining = l_timers.GetTimeRemainingInSeconds(l_key);
        // Thirty minutes is 1800 seconds; the range allows up to ten seconds to pass during the
        // quit and relaunch.
        Assert.InRange(l_remaining, 1790, 1800);
    }

    [Fact]
    public void ZeroSecondTimerFiresAtOnceAndIsNotKept()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        int l_fired = 0;
        // With a zero duration, the callback runs inside RegisterTimeEvent, before any frame is
        // stepped.
        GameManager.Instance.TimerMgr.RegisterTimeEvent("now", () => l_fired++, TimerManager.eUnitType.SECONDS, 0);

        string l_key = "now";
        Assert.Equal(1, l_fired);
        Assert.False(GameManager.Instance.TimerMgr.IsKeyExist(ref l_key));
    }
}
