/*
 * Checks that play-state events reach managed handlers through the event provider. Each test gets
 * a fresh control with the provider bound and a URL opened, then adds or removes handlers, drives
 * a state change and compares what was recorded. Every handler appends "name state left" to one
 * shared list, so the list shows which handlers ran and in what order. Dispose unadvises the
 * provider's sinks after each test.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PPlayerLib;
using Xunit;

public class EventTests : IDisposable
{
    readonly XPPlayer player = new XPPlayer();
    readonly _IXPPlayerEvents_Event events;
    readonly List<string> heard = new List<string>();

    public EventTests()
    {
        // Mono does not bind a control's events to their provider as the .NET Framework runtime does, so this does.
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IXPPlayerEvents_Event), typeof(ComEventInterfaceAttribute));
        events = (_IXPPlayerEvents_Event)Activator.CreateInstance(attribute.EventProvider, new object[] { player });
        // Opening first puts the control in state 1, so a later Start is accepted and raises a
        // change from 1 to 2.
        player.Open("http://localhost/a.mp4", "vod", 0, 0);
    }

    // A sink left advised when the test domain unloads aborts Mono, as it would leak on Windows.
    public void Dispose()
    {
        ((IDisposable)events).Dispose();
    }

    _IXPPlayerEvents_OnPlayStateChangeEventHandler Handler(string name)
    {
        return (state, left) => heard.Add($"{name} {state} {left}");
    }

    [Fact]
    public void HandlerHearsNewStateThenStateLeft()
    {
        events.OnPlayStateChange += Handler("a");
        player.Start(0);
        Assert.Equal(new[] { "a 2 1" }, heard);
    }

    [Fact]
    public void RemovingHandlersLeavesTheOthersAndLaterAddsHearAgain()
    {
        var a = Handler("a");
        var b = Handler("b");
        events.OnPlayStateChange += a;
        events.OnPlayStateChange += b;
        events.OnPlayStateChange -= a;
        player.Start(0);
        Assert.Equal(new[] { "b 2 1" }, heard);
        events.OnPlayStateChange -= b;
        // Pause runs with no handler left, so its change goes unrecorded, while a, added again,
        // hears Resume go from 3 back to 2.
        player.Pause(0);
        events.OnPlayStateChange += a;
        player.Resume();
        Assert.Equal(new[] { "b 2 1", "a 2 3" }, heard);
    }

    [Fact]
    public void HandlerAddedTwiceIsHeardTwiceAndRemovedTwice()
    {
        var a = Handler("a");
        events.OnPlayStateChange += a;
        // Each addition is a separate subscription: Start is heard twice, and after one removal
        // the remaining copy still hears Pause as "a 3 2".
        events.OnPlayStateChange += a;
        player.Start(0);
        events.OnPlayStateChange -= a;
        player.Pause(0);
        events.OnPlayStateChange -= a;
        player.Resume();
        Assert.Equal(new[] { "a 2 1", "a 2 1", "a 3 2" }, heard);
    }

    [Fact]
    public void DisposeUnadvisesEverySink()
    {
        events.OnPlayStateChange += Handler("a");
        events.OnPlayStateChange += Handler("b");
        ((IDisposable)events).Dispose();
        player.Start(0);
        Assert.Empty(heard);
    }
}
