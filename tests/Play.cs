using System;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game run as the start command runs it: the start's scene and host, fed its commands, with
/// what it logs kept. The engine's state is shared, so tests run one at a time.
/// </summary>
public sealed class Play : IDisposable
{
    public static readonly string[] Jump1 = { "frames 1", "click SetUpGame 1", "click NextJump 1" };
    public static readonly string[] Arcade1 = { "frames 1", "set gameMode 1", "click SetUpGame 1", "click NextJump 1" };
    public static readonly string[] TakeOff = { "click jumpclickeddown", "frames 1", "click jumpclickedup", "frames 1" };
    public static readonly string[] Land = { "enter L1Finish1", "hit BackFoot 4", "frames 120" };

    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();
    readonly Host host;

    public Play()
    {
        Console.SetOut(log);
        host = new Host(null);
    }

    public Game game
    {
        get { return host.game; }
    }

    public string Log
    {
        get { return log.ToString(); }
    }

    public Play Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
        return this;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
        FB.IsInitialized = false;
    }
}
