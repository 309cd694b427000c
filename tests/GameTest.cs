using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's singletons and the console are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, from a fresh save folder, and quits it at the end.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const string Row = "Canvas/亚洲Panel/Grid/平壤/";
    protected const string Capital = "Canvas/中部显示Panel/世界Panel/首都";
    protected readonly string folder = Directory.CreateTempSubdirectory("airline-").FullName;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Console.SetOut(output);
        Game.Start();
    }

    public void Dispose()
    {
        Game.Quit();
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    protected static Data基础 Totals => DataManager.Instance.list基础[0];
    protected static Data航线 平壤 => DataManager.Instance.list亚洲[0];

    /// <summary>
    /// Types the commands; each must find what it names.
    /// </summary>
    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            int before = output.GetStringBuilder().Length;
            Assert.True(Game.Run(command));
            Assert.DoesNotMatch("^(no active|unknown command)", output.ToString().Substring(before));
        }
    }

    protected void Play(params string[] commands)
    {
        Run("click Canvas/StartPanel/开始游戏Button");
        Run(commands);
    }

    protected void Restart()
    {
        Game.Quit();
        Game.Start();
        Run("click Canvas/StartPanel/开始游戏Button");
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
    protected static bool Active(string path) => GameObject.Find(path) != null;
}
