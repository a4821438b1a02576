using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// The player started as its own process in a working directory of its own (a new one by default),
/// so PlayerPrefs and the scripts' statics start as at a new start of the app.
/// </summary>
public sealed class Game : IDisposable
{
    private static readonly List<Question> Questions = Player.LoadQuestions().questions;
    public readonly string Folder;
    /// <summary>
    /// What the player printed after the last tap; the last screen is at its end.
    /// </summary>
    public string Screen;
    private readonly StringBuilder log = new StringBuilder();
    private readonly Process process;

    public Game(string folder = null)
    {
        Folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            WorkingDirectory = Folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        process = Process.Start(start);
        process.ErrorDataReceived += (sender, line) => log.AppendLine(line.Data);
        process.BeginErrorReadLine();
        Screen = Read();
    }

    public string Tap(string name)
    {
        process.StandardInput.WriteLine(name);
        return Screen = Read();
    }

    /// <summary>
    /// Looks the shown fact up in the questions file, taps the right or the wrong answer and gives
    /// the button tapped.
    /// </summary>
    public string Answer(bool right)
    {
        string button = Fact().isTrue == right ? "true" : "false";
        Tap(button);
        return button;
    }

    public Question Fact()
    {
        return Questions.Single(question => question.fact == Value("fact"));
    }

    /// <summary>
    /// The scene of the last screen printed.
    /// </summary>
    public string Scene()
    {
        return Regex.Match(Screen, "== (\\w+) ==", RegexOptions.RightToLeft).Groups[1].Value;
    }

    /// <summary>
    /// The value of the last line "name: value" printed.
    /// </summary>
    public string Value(string name)
    {
        return Screen.Split('\n').Last(line => line.StartsWith(name + ": ")).Substring(name.Length + 2);
    }

    /// <summary>
    /// Ends the input, as a closed terminal would, waits for the player to end and gives its log.
    /// </summary>
    public string End()
    {
        process.StandardInput.Close();
        process.WaitForExit();
        return log.ToString();
    }

    public void Dispose()
    {
        End();
    }

    private string Read()
    {
        StringBuilder read = new StringBuilder();
        int next;
        while (!read.ToString().EndsWith("> ") && (next = process.StandardOutput.Read()) >= 0)
        {
            read.Append((char)next);
        }
        return read.ToString();
    }
}
