/*
 * Runs the built AWRLauncher.exe under mono in a fresh temporary folder and checks which
 * executable it starts and with which arguments. The constructor copies the launcher there and
 * copies GameStandIn.exe under every .exe name quoted in the launcher's source. It also creates an
 * empty file for each path in the launcher's private static aRequiredFiles. The registry is
 * emulated through MONO_REGISTRY_PATH, pointing to a per-test folder where SetInstallDir writes
 * values.xml files. Launch waits for the launcher and returns the contents of started.txt: the
 * started program's name and arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class LauncherTests : IDisposable
{
    static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// The launcher's source is found through FindRepo, which walks up from the test binary's
    /// folder.
    /// </summary>
    static readonly string source = File.ReadAllText(Path.Combine(FindRepo(), "001_AWRLauncher", "src", "Program.cs"));
    // The names the launcher looks for, read from its own source: the demo's first, then the full game's.
    static readonly string[] exeNames = Regex.Matches(source, "\"(\\w+\\.exe)\"").Cast<Match>()
        .Select(m => m.Groups[1].Value).Distinct().ToArray();
    /// <summary>
    /// The pattern matches only calls written exactly as OpenSubKey( @"..."), in source order; the
    /// tests use entry 0 as the full game's key and entry 1 as the demo's.
    /// </summary>
    static readonly string[] registryKeys = Regex.Matches(source, "OpenSubKey\\( @\"([^\"]+)\"").Cast<Match>()
        .Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// The folder is new for each test instance, so the tests do not see each other's files or
    /// registry.
    /// </summary>
    readonly string game = Path.Combine(Path.GetTempPath(), "awr-" + Guid.NewGuid().ToString("N"));
    readonly string registry;

    public LauncherTests()
    {
        registry = game + "-registry";
        Directory.CreateDirectory(game);
        File.Copy(Path.Combine(bin, "AWRLauncher.exe"), Path.Combine(game, "AWRLauncher.exe"));
        foreach (string name in exeNames)
            File.Copy(Path.Combine(bin, "GameStandIn.exe"), Path.Combine(game, name));
        // aRequiredFiles is read by reflection from the launcher assembly, so the test creates
        // exactly the files the launcher checks for.
        var required = (string[])Assembly.LoadFrom(Path.Combine(bin, "AWRLauncher.exe"))
            .GetType("AWRLauncher.Program").GetField("aRequiredFiles", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (string file in required)
        {
            // Backslashes become '/' so that the nested paths can be built and created on Unix.
            string path = Path.Combine(game, file.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "");
        }
    }

    public void Dispose()
    {
        Directory.Delete(game, true);
        if (Directory.Exists(registry))
            Directory.Delete(registry, true);
    }

    static string FindRepo()
    {
        string dir = bin;
        // The loop stops at the first ancestor folder that contains 001_AWRLauncher.
        while (!Directory.Exists(Path.Combine(dir, "001_AWRLauncher")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    string Launch(params string[] args)
    {
        string log = Path.Combine(game, "started.txt");
        // Deleting the previous log keeps the poll below from reading a file left by an earlier
        // launch.
        File.Delete(log);
        var info = new ProcessStartInfo("mono", "AWRLauncher.exe " + string.Join(" ", args))
            { WorkingDirectory = game, UseShellExecute = false };
        // MONO_IOMAP=all lets mono resolve paths that differ in case or separator from the names
        // on disk.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (var launcher = Process.Start(info))
            Assert.True(launcher.WaitForExit(60000));
        // Polls for up to 300 × 100 ms = 30 s for the started program to write its log, then waits
        // another 200 ms before reading it.
        for (int i = 0; i < 300 && !File.Exists(log); i++)
            Thread.Sleep(100);
        Thread.Sleep(200);
        return File.ReadAllText(log).Trim();
    }

    void SetInstallDir(string key, string dir)
    {
        // The key path is lowercased and split into nested folders under registry/LocalMachine,
        // with the value kept in that folder's values.xml.
        string keyDir = Path.Combine(new[] { registry, "LocalMachine" }.Concat(key.ToLowerInvariant().Split('\\')).ToArray());
        Directory.CreateDirectory(keyDir);
        File.WriteAllText(Path.Combine(keyDir, "values.xml"),
            "<values><value name=\"Install_Dir\" type=\"string\">" + dir + "</value></values>");
    }

    string RemoveARequiredFile()
    {
        // Any one file in the Music folder serves, so the content counts as incomplete.
        string file = Directory.GetFiles(Path.Combine(game, "Music")).First();
        File.Delete(file);
        return file;
    }

    [Fact]
    public void AllContentStartsTheFullGameWithArgumentsElseTheDemoWithout()
    {
        // With all required files present, the arguments "window fast" reach the full game as
        // "-window -fast".
        Assert.Equal(exeNames[1] + " -window -fast", Launch("window", "fast"));

        RemoveARequiredFile();
        Assert.Equal(exeNames[0], Launch("window", "fast"));
    }

    [Fact]
    public void RegistryInstallDirOfThisFolderDecides()
    {
        // (c): content missing, but the full version is installed here.
        string removed = RemoveARequiredFile();
        SetInstallDir(registryKeys[0], game);
        // The full game starts even without complete content, because its key's Install_Dir names
        // this folder.
        Assert.Equal(exeNames[1], Launch());

        // (d): the demo key naming this folder wins over complete content.
        Directory.Delete(registry, true);
        File.WriteAllText(removed, "");
        SetInstallDir(registryKeys[1], game);
        Assert.Equal(exeNames[0], Launch());
    }
}
