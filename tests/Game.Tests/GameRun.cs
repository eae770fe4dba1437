using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

// Runs the start as a process on a data folder, feeds it commands and returns what it printed.
public sealed class GameRun : IDisposable
{
    public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    // Set for the start's process alone, e.g. PHONE_CAN_RATE=false for a phone whose store can't be reached.
    public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();

    public string Play(params string[] commands)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        info.ArgumentList.Add("--data");
        info.ArgumentList.Add(Data);
        foreach (KeyValuePair<string, string> variable in Environment)
            info.Environment[variable.Key] = variable.Value;
        using (Process p = Process.Start(info))
        {
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            p.StandardInput.Write(string.Join("\n", commands) + "\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    public void Dispose()
    {
        if (Directory.Exists(Data))
            Directory.Delete(Data, true);
    }
}
