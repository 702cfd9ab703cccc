using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives every test the fresh process a player starts with: the game, the stand-ins and the start
/// loaded anew, with their statics (counts, version, singletons, static events), the log caught,
/// PlayerPrefs in the test's own file and fixed rolls. Then the start's own scenes, driven through
/// the host's calls.
/// </summary>
public static class Fresh
{
    private class Process : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            if (name.Name != "Game" && name.Name != "Example" && name.Name != "Tests") return null;
            return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
        }
    }

    public static StringWriter Log;

    /// <summary>
    /// Outside a fresh process, runs the calling test in one and returns true; inside, false.
    /// </summary>
    public static bool Elsewhere(object test, [CallerMemberName] string method = null)
    {
        if (AssemblyLoadContext.GetLoadContext(typeof(Fresh).Assembly) != AssemblyLoadContext.Default) return false;
        Run(test, method);
        return true;
    }

    /// <summary>
    /// Runs a method of the test in a fresh process, as the next start of the game would.
    /// </summary>
    public static void Run(object test, string method, params object[] arguments)
    {
        Assembly tests = new Process().LoadFromAssemblyName(typeof(Fresh).Assembly.GetName());
        object copy = Activator.CreateInstance(tests.GetType(test.GetType().FullName));
        try { copy.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(copy, arguments); }
        catch (TargetInvocationException failure) { ExceptionDispatchInfo.Capture(failure.InnerException).Throw(); }
    }

    public static string Start(string scene, string prefs = null, int seed = 7)
    {
        Log = new StringWriter();
        Console.SetOut(Log);
        PlayerPrefs.FilePath = prefs ?? Path.Combine(Path.GetTempPath(), "bubbles-tests", Guid.NewGuid() + ".txt");
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        if (scene != null) Host.LoadScene(scene);
        return PlayerPrefs.FilePath;
    }

    public static T The<T>() { return Host.FindAll<T>()[0]; }

    public static List<Bubble> Bubbles() { return Host.FindAll<Bubble>().FindAll(bubble => bubble.IsActive); }

    public static bool Paused()
    {
        return Bubbles().Count > 0 && Bubbles().TrueForAll(bubble => bubble.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.FreezeAll);
    }

    public static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

    public static bool Shown(string name) { return Host.Find(name) != null && Host.Find(name).activeInHierarchy; }

    public static bool Drawn(string start) { return Host.Draw().Exists(line => line.StartsWith(start)); }

    public static void Press(string name) { Assert.Equal("pressed " + name, Host.Press(name)); }

    /// <summary>
    /// A tap where the bubble will be when the shot meets it, two frames on.
    /// </summary>
    public static void Pop(Bubble bubble)
    {
        Rigidbody2D body = bubble.GetComponent<Rigidbody2D>();
        Vector2 ahead = body.constraints == RigidbodyConstraints2D.FreezeAll ? Vector2.zero : body.velocity * (2f * Host.Step * Time.timeScale);
        Vector3 point = Camera.main.WorldToScreenPoint((Vector2)bubble.transform.position + ahead);
        Host.Click(point.x, point.y);
        Host.Frame();
    }

    /// <summary>
    /// Taps the bubbles that match until the board is clear or the tries run out.
    /// </summary>
    public static void PopAll(Predicate<Bubble> which, int tries = 100)
    {
        for (int i = 0; i < tries && Bubbles().Count > 0; i++)
        {
            if (Bubbles().Exists(which)) Pop(Bubbles().Find(which));
            Host.Run(0.1f);
        }
    }

    public static bool Until(Func<bool> done, float seconds = 600f)
    {
        float end = Time.time + seconds;
        while (!done())
        {
            if (Time.time > end) return false;
            Host.Frame();
        }
        return true;
    }

    /// <summary>
    /// Lets the round run until the game-over screen shows and takes input.
    /// </summary>
    public static void GameOver()
    {
        Assert.True(Until(() => Shown("GameOver")), "no game over");
        Host.Run(0.6f);
    }

    public static void RoundStarted()
    {
        Assert.True(Shown("Intro"), "no new round");
        Assert.True(Shown("HUD"));
    }
}
