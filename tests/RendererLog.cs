using System;
using System.IO;

// What the renderer stand-in (stubs/opengl32.c) logged while draw ran: one GL call a line.
static class RendererLog
{
    public static string Capture(Action draw)
    {
        string log = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("OPENGL32_LOG", log);
        try { draw(); }
        finally { Environment.SetEnvironmentVariable("OPENGL32_LOG", null); }
        string text = File.ReadAllText(log);
        File.Delete(log);
        return text;
    }

    public static string[] Lines(Action draw) =>
        Capture(draw).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
}
