/*
 * Exercises the control directly, with no events bound. It checks playback states and the 1 or 0
 * that accepted or refused calls return, reads setters back through their getters, and covers text
 * and variant settings, played time and the dialog's answer. Each test creates its own control, so
 * no state carries between them.
 */
using System.IO;
using System.Threading;
using PPlayerLib;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PlaybackGoesThroughItsStatesAndRefusesCallsThatDoNotFit()
    {
        XPPlayer player = new XPPlayer();
        // Before Open the control refuses Start, and it refuses an empty URL too.
        Assert.Equal(0, player.Start(0));
        Assert.Equal(0, player.Open("", "vod", 0, 0));
        Assert.Equal(1, player.Open("http://localhost/a.mp4", "vod", 0, 0));
        Assert.Equal(1, player.GetPlayState());
        // Resume is refused in state 1 and accepted once Pause puts the control in state 3.
        Assert.Equal(0, player.Resume());
        Assert.Equal(1, player.Start(0));
        Assert.Equal(2, player.GetPlayState());
        Assert.Equal(1, player.Pause(0));
        Assert.Equal(3, player.GetPlayState());
        Assert.Equal(1, player.Resume());
        Assert.Equal(1, player.Stop());
        Assert.Equal(4, player.GetPlayState());
        player.Close();
        Assert.Equal(0, player.GetPlayState());
    }

    [Fact]
    public void ClassAndInterfaceReachTheSameMethodOfTheControl()
    {
        XPPlayerClass player = new XPPlayerClass();
        player.SetVolume(35);
        Assert.Equal(35, ((IXPPlayer)player).GetVolume());
    }

    [Fact]
    public void SetPlayerSizeKeepsWidthAndHeightInTheirOrder()
    {
        XPPlayer player = new XPPlayer();
        player.SetPlayerSize(640, 360);
        Assert.Equal(640, player.GetPlayerWidth());
        Assert.Equal(360, player.GetPlayerHeight());
    }

    [Fact]
    public void SettingsTravelAsTextAndAsVariant()
    {
        XPPlayer player = new XPPlayer();
        player.SetInfo("Zoë 播放器");
        Assert.Equal("Zoë 播放器", player.GetInfo());
        player.SetUIMode("mini");
        Assert.Equal("mini", player.Get("UIMode"));
        Assert.Equal(1, player.Put("Quality", 720));
        player.Put("Skin", "dark");
        Assert.Equal(720, player.Get("Quality"));
        Assert.Equal("dark", player.Get("Skin"));
        // A name never written reads back as null rather than failing.
        Assert.Null(player.Get("Never set"));
    }

    [Fact]
    public void PlayedTimeGrowsWhilePlaying()
    {
        XPPlayer player = new XPPlayer();
        player.Open("http://localhost/a.mp4", "vod", 0, 0);
        player.Start(0);
        // Sleeping just over a second makes the reported played time 1, which the assertion
        // expects exactly.
        Thread.Sleep(1100);
        Assert.Equal(1, player.GetPlayedTime());
    }

    [Fact]
    public void OpenDirDialogAnswersTheFolderItOpensAt()
    {
        Assert.Equal(Directory.GetCurrentDirectory(), new XPPlayer().OpenDirDialog());
    }
}
