using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a person does: the player's scenes, real-time frames and Button taps, with a
/// save folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string _save = Path.Combine(Path.GetTempPath(), "hacker-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Application.persistentDataPath = _save;
        Scenes.Register();
        Engine.errors.Clear();
        Engine.hasQuit = false;
        Advertisement.showResult = ShowResult.Finished;
    }

    protected static CGameManager1 Game => Get<CGameManager1>("GameManager");

    protected static CGameDatas Datas => Get<CGameDatas>("GameManager");

    protected static double Gold => double.Parse(PlayerPrefs.GetString("totalGold"));

    /// <summary>
    /// Loads the Hacker scene and runs its first frame; setUp runs between Awake and Start.
    /// </summary>
    protected static void Start(Action setUp = null)
    {
        SceneManager.LoadScene("Hacker");
        setUp?.Invoke();
        Engine.Frame();
    }

    /// <summary>
    /// Gold that an earlier run saved.
    /// </summary>
    protected static void SavedGold(double gold)
    {
        PlayerPrefs.SetString("totalGold", gold.ToString("R"));
    }

    protected static void Restart()
    {
        Application.Quit();
        Engine.hasQuit = false;
        Start();
    }

    protected static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.Null(Player.Tap(name));
            Engine.Frame();
        }
    }

    protected static void Run(double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        do
        {
            Engine.Frame();
            Thread.Sleep(5);
        }
        while (DateTime.Now < end);
    }

    protected static GameObject Obj(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    /// <summary>
    /// Taps until the condition holds, for what a tap brings by chance.
    /// </summary>
    protected static void TapUntil(string name, Func<bool> condition)
    {
        for (int i = 0; i < 60 && !condition(); i++)
        {
            Tap(name);
        }
        Assert.True(condition());
    }

    /// <summary>
    /// What the game prints while it does something.
    /// </summary>
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public void Dispose()
    {
        Directory.Delete(_save, true);
        Assert.Empty(Engine.errors);
    }
}
