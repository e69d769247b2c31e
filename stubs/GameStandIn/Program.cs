// Stand-in for the game executables the launcher starts (the demo and the full game are another
// program). Copied under both file names the launcher looks for, it appends its own file name and
// its arguments as one line to started.txt beside it, so a run shows what was started.
using System;
using System.IO;
using System.Reflection;

class GameStandIn
{
    static void Main(string[] args)
    {
        string exe = Assembly.GetEntryAssembly().Location;
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "started.txt"),
            Path.GetFileName(exe) + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
