/*
 * Checks that Line2D only queues lines and that RenderManager2D.Render draws and empties the
 * queue, by reading the GL calls logged during each action. Solid and striped lines are compared
 * vertex by vertex.
 */
using System;
using System.IO;
using System.Linq;
using DalvaNix.Graphic;
using DalvaNix.Graphic.Primitives;
using Xunit;
using Color = DalvaNix.Graphic.Color;
using Point = DalvaNix.Graphic.Point;

// Tests that read the opengl32 stand-in's log share this collection, so they do not run at once.
[Collection("OpenGL32 log")]
public class GraphicsLine2DTests
{
    static string[] Vertices(string[] log)
    {
        return log.Where(l => l.StartsWith("glVertex2i")).ToArray();
    }

    [Fact]
    public void LinesQueuedThenRenderedOnce()
    {
        string[] log = RendererLog.Lines(() =>
        {
            Line2D.Render(new Point(1, 2), new Point(30, 40), Color.Blue);
            RenderManager2D.Render();
        });
        int begin = Array.IndexOf(log, "glBegin(1)");
        Assert.True(begin > 0);
        // Mode 1 is GL_LINES, and the colour must be set by the call just before glBegin.
        Assert.Equal("glColor4ub(0, 0, 255, 255)", log[begin - 1]);
        Assert.Equal(new[] { "glVertex2i(1, 2)", "glVertex2i(30, 40)", "glEnd()" }, log.Skip(begin + 1).ToArray());

        log = RendererLog.Lines(() =>
        {
            Line2D.RenderStrippedLine(new Point(10, 7), new Point(30, 7), Color.White, 5, 3, 0);
            RenderManager2D.Render();
        });
        // Stripes of 5 with gaps of 3 from x = 10 give 10–15 and 18–23, then 26 cut short at the
        // end point 30.
        Assert.Equal(new[] { "glVertex2i(10, 7)", "glVertex2i(15, 7)", "glVertex2i(18, 7)", "glVertex2i(23, 7)",
            "glVertex2i(26, 7)", "glVertex2i(30, 7)" }, Vertices(log));

        log = RendererLog.Lines(RenderManager2D.Render);
        // The earlier Render emptied the queue, so a second Render draws no lines.
        Assert.DoesNotContain("glBegin(1)", log);
    }

    [Fact]
    public void StripesFollowAnimationPositionAndLineDirection()
    {
        // (distance + 6) mod 8 < 5 is a stripe: pixels 2..7, 10..15 and 18..20 of the line.
        string[] log = RendererLog.Lines(() =>
        {
            Line2D.RenderStrippedLine(new Point(0, 20), new Point(0, 0), Color.White, 5, 3, 6);
            RenderManager2D.Render();
        });
        // Distance is counted from the start point (0,20) downward, so each vertex has y = 20 −
        // distance.
        Assert.Equal(new[] { "glVertex2i(0, 18)", "glVertex2i(0, 13)", "glVertex2i(0, 10)", "glVertex2i(0, 5)",
            "glVertex2i(0, 2)", "glVertex2i(0, 0)" }, Vertices(log));
    }
}
