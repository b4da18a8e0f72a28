/*
 * Starts the example program with console output captured in one shared StringWriter, so a test
 * can open it on a phone or tablet screen size, play commands, and read back only what was printed
 * since the last read. Start must come first, since it redirects the console and sets Italian
 * before Program.Start runs. Tests run one at a time because the writer and the engine's lists are
 * static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts example/ on a screen and plays commands as a user types them, returning what it printed.
/// </summary>
internal static class App
{
    public const string Phone = "1080x1920@440";
    public const string Tablet = "2560x1600@220";
    private static readonly StringWriter screen = new StringWriter();

    public static string Start(string size = Phone)
    {
        Console.SetOut(screen);
        screen.GetStringBuilder().Clear();
        I2.Loc.LocalizationManager.CurrentLanguage = "Italian";
        Program.Start("--screen", size);
        return Printed();
    }

    public static string Run(params string[] commands)
    {
        screen.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Execute(command);
        return Printed();
    }

    private static string Printed()
    {
        string printed = screen.ToString();
        screen.GetStringBuilder().Clear();
        return printed;
    }

    public static GUIMainController Controller
    {
        get { return GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>(); }
    }

    public static T Get<T>(string target)
    {
        return Program.Find(target).GetComponent<T>();
    }
}
