using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in's state is static: each test starts from an empty engine and builds its
/// scenes as the start does.
/// </summary>
public abstract class Game : IDisposable
{
    protected Game() => Engine.Reset();

    public void Dispose() => Engine.Reset();

    protected static T find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>Loads the menu as the start does, with its first frame.</summary>
    protected static splashScreen menu()
    {
        Engine.sceneLoaded = Scenes.build;
        Application.LoadLevel("Menu");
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

    protected static void steps(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            Engine.Step(deltaTime);
    }
}
