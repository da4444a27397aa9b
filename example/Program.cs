/*
 * Drives the player control from the command line. Each argument is opened as a URL, then walked
 * through start, pause, resume, stop and close, printing each call's return value and the play
 * state after it. A subscribed handler prints every play-state change the control raises. The
 * events are bound to their provider before any call, so no change is missed, and the handler is
 * removed at the end. After the loop, the volume, size, UI mode, variant settings, info text and
 * progress getters are printed once.
 */
using System;
using System.Runtime.InteropServices;
using PPlayerLib;

static class Program
{
    static void Main(string[] urls)
    {
        XPPlayer player = new XPPlayer();
        _IXPPlayerEvents_Event events = BindEvents(player);
        // The control passes the new state first and the state left second, so a Start after Open
        // prints "play state 2, left 1".
        _IXPPlayerEvents_OnPlayStateChangeEventHandler heard = (state, left) => Console.WriteLine($"    heard: play state {state}, left {left}");
        events.OnPlayStateChange += heard;
        player.Init(1);
        foreach (string url in urls)
        {
            Console.WriteLine($"Open(\"{url}\") = {player.Open(url, "vod", 0, 0)}, play state {player.GetPlayState()}");
            Console.WriteLine($"Start = {player.Start(0)}, play state {player.GetPlayState()}");
            Console.WriteLine($"Pause = {player.Pause(0)}, play state {player.GetPlayState()}");
            Console.WriteLine($"Resume = {player.Resume()}, play state {player.GetPlayState()}");
            Console.WriteLine($"Stop = {player.Stop()}, play state {player.GetPlayState()}");
            player.Close();
            Console.WriteLine($"Close, play state {player.GetPlayState()}");
        }
        Console.WriteLine($"SetVolume(80) = {player.SetVolume(80)}, GetVolume = {player.GetVolume()}");
        player.SetPlayerSize(640, 360);
        Console.WriteLine($"SetPlayerSize(640, 360): GetPlayerWidth = {player.GetPlayerWidth()}, GetPlayerHeight = {player.GetPlayerHeight()}");
        Console.WriteLine($"SetUIMode(\"mini\") = {player.SetUIMode("mini")}, Get(\"UIMode\") = {player.Get("UIMode")}");
        Console.WriteLine($"Put(\"Quality\", 720) = {player.Put("Quality", 720)}, Get(\"Quality\") = {player.Get("Quality")}");
        player.SetInfo("caller: example");
        Console.WriteLine($"SetInfo: GetInfo = {player.GetInfo()}");
        Console.WriteLine($"progress: played {player.GetPlayedTime()}, total {player.GetTotalTime()}, video {player.GetVideoWidth()}x{player.GetVideoHeight()}, "
            + $"buffering {player.GetBufferingProgress()}, download {player.GetDownloadSpeed()} / {player.GetDownloadProgress()}, seekable {player.IsSeekable()}, "
            + $"advertisement {player.GetAdvPlayedTime()} / {player.GetAdvTotalTime()}, count-down {player.GetAdvCountDown()}");
        Console.WriteLine($"OpenDirDialog = {player.OpenDirDialog()}");
        // Removes the only handler added, so no sink stays advised when the program ends.
        events.OnPlayStateChange -= heard;
    }

    // Mono does not bind a control's events to their provider as the .NET Framework runtime does, so this does.
    static _IXPPlayerEvents_Event BindEvents(XPPlayer player)
    {
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IXPPlayerEvents_Event), typeof(ComEventInterfaceAttribute));
        return (_IXPPlayerEvents_Event)Activator.CreateInstance(attribute.EventProvider, new object[] { player });
    }
}
