using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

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

    /// <summary>
    /// The log (standard error), complete once the player has ended.
    /// </summary>
    public string Log
    {
        get { return log.ToString(); }
    }

    public string Tap(string name)
    {
        process.StandardInput.WriteLine(name);
        return Screen = Read();
    }

    /// <summary>
    /// Looks the shown fact up in the questions file and taps the right or the wrong answer.
    /// </summary>
    public string Answer(bool right)
    {
        return Tap(Fact().isTrue == right ? "true" : "false");
    }

    public Question Fact()
    {
        return Questions.Single(question => question.fact == Value("fact"));
    }

    /// <summary>
    /// The value of the last line "name: value" printed.
    /// </summary>
    public string Value(string name)
    {
        return Screen.Split('\n').Last(line => line.StartsWith(name + ": ")).Substring(name.Length + 2);
    }

    /// <summary>
    /// Ends the input, as a closed terminal would, and waits for the player to end.
    /// </summary>
    public void Dispose()
    {
        process.StandardInput.Close();
        process.WaitForExit();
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
