using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in's state is static: each test starts from an empty engine and builds its
/// scenes as the start does.
/// </summary>
public abstract class Game : IDisposable
{
    protected Game()
    {
        Engine.Reset();
        // Offline unless a test connects: no request leaves this machine.
        LoopbackNetwork.connect(false);
    }

    public void Dispose() => Engine.Reset();

    protected static T find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>Loads the menu as the start does, with its first frame.</summary>
    protected static splashScreen menu()
    {
        Scenes.start();
        Engine.Step(0.1f);
        return find<splashScreen>("menu");
    }

    /// <summary>Loads "Main" with that "mainplayer", through the menu, with its first frame.</summary>
    protected static Manager main(int mainplayer = 2)
    {
        menu();
        PlayerPrefs.SetInt("mainplayer", mainplayer);
        Application.LoadLevel("Main");
        Engine.Step(0.1f);
        return find<Manager>("manage");
    }

    /// <summary>Frames of game time, each with a little real time, until done or about 5 s.</summary>
    protected static void stepUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Step(0.02f);
            Thread.Sleep(10);
        }
    }

    /// <summary>What the action writes to standard output.</summary>
    protected static string output(Action<StringWriter> action)
    {
        StringWriter written = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(written);
        try
        {
            action(written);
        }
        finally
        {
            Console.SetOut(console);
        }
        return written.ToString();
    }

    protected static void steps(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            Engine.Step(deltaTime);
    }
}
