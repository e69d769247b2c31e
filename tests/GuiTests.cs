/*
 * Drives the GUI through a Window's HandleMouse and through property setters, then checks values,
 * fired events and screen rectangles. Drawing is checked by matching the logged GL calls. Helpers
 * turn gestures into HandleMouse move, press and release calls, and they format rectangles as
 * left,top,right,bottom strings so expected layouts compare as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DalvaNix.Game;
using DalvaNix.Gui;
using Xunit;
using Color = DalvaNix.Graphic.Color;
using Point = DalvaNix.Graphic.Point;

#pragma warning disable 618 // ExTabControl and ExTabPage are marked obsolete

// Drawing reads the opengl32 stand-in's log, which the tests of this collection share.
[Collection("OpenGL32 log")]
public class GuiTests
{
    /// <summary>
    /// Every test gets a fresh 800×600 root window and builds its own components on it.
    /// </summary>
    static Window NewWindow() { return new Window(0, 0, 800, 600); }

    // the pointer over from, the button pressed there, then moved to the second point
    static void Drag(Window w, int fromX, int fromY, int toX, int toY)
    {
        w.HandleMouse(new Point(fromX, fromY), false);
        w.HandleMouse(new Point(fromX, fromY), true);
        w.HandleMouse(new Point(toX, toY), true);
    }

    static void Click(Window w, FloatRectangle r)
    {
        // The click lands at the rectangle's centre, truncated to whole pixels. The move comes
        // first so the component is under the pointer before the press, and the release at the
        // same point completes the click.
        Point p = new Point((int)(r.Left + r.Width / 2), (int)(r.Top + r.Height / 2));
        w.HandleMouse(p, false);
        w.HandleMouse(p, true);
        w.HandleMouse(p, false);
    }

    static string Quad(FloatRectangle r) { return $"{r.Left},{r.Top},{r.Right},{r.Bottom}"; }

    // the textured quads draw logged, as "left,top,right,bottom from u,v" (u,v: the first texture coordinate)
    static string[] DrawnQuads(string text)
    {
        // Mode 7 is GL_QUADS. The pattern takes the first texture coordinate and vertex, skips
        // three lines and takes the third vertex, the opposite corner, which gives left,top and
        // right,bottom.
        return Regex.Matches(text, @"glBegin\(7\)\nglTexCoord2f\((\S+), (\S+)\)\nglVertex2i\((\S+), (\S+)\)\n(?:.*\n){3}glVertex2i\((\S+), (\S+)\)")
            .Cast<Match>().Select(m => $"{m.Groups[3]},{m.Groups[4]},{m.Groups[5]},{m.Groups[6]} from {m.Groups[1]},{m.Groups[2]}").ToArray();
    }

    [Fact]
    public void Slider_DragKnobSetsValue_ReleaseResetsExtent_BoundsResizeSteps()
    {
        Window w = NewWindow();
        Slider s = new Slider(w, "", 10, 20, 120, 30);    // 110 px track, 5 px knob: steps 10.5 px apart
        int changes = 0;
        s.Change += sender => changes++;
        Drag(w, 12, 25, 10 + 77, 25);                        // 70 % of the track
        // The drag to 77 px into the track lands on step 7 of 10.5 px, and Change fires once.
        Assert.Equal(7, s.Value);
        Assert.Equal(1, changes);
        Assert.Equal(3, s.SliderModel.Extent);               // the knob follows the pointer: 77 - 73.5
        Assert.Equal(86, s.KnobButton.ScreenCoordinates.IntPoint.X);
        w.HandleMouse(new Point(87, 25), false);
        // Releasing drops the drag offset, so the knob snaps back to step 7 at 73.5 px, truncated
        // to 73.
        Assert.Equal(0, s.SliderModel.Extent);
        Assert.Equal(10 + 73, s.KnobButton.ScreenCoordinates.IntPoint.X);

        // 5..15: eleven steps again, counted from 5
        s.Minimum = 5;
        s.Maximum = 15;
        // Value 7 is now step 2 of the 5..15 range: 2 × 10.5 = 21.
        Assert.Equal(10 + 21, s.KnobButton.ScreenCoordinates.IntPoint.X);
        Drag(w, 33, 25, 10 + 77, 25);
        w.HandleMouse(new Point(87, 25), false);
        // The press at 33 falls on the knob at 31, and the drag to 77 px is again step 7, which
        // counted from 5 is 12.
        Assert.Equal(12, s.Value);
        s.Value = 15;
        // Step 10 of 10 is 10 × 10.5 = 105, the end of the track.
        Assert.Equal(10 + 105, s.KnobButton.ScreenCoordinates.IntPoint.X);
        s.Maximum = 8;                                        // the value follows into the new range
        Assert.Equal(8, s.Value);
        // Range 5..8 has three steps of 35 px, so value 8 still sits at 105.
        Assert.Equal(10 + 105, s.KnobButton.ScreenCoordinates.IntPoint.X);
        s.SliderModel = new DefaultBoundedRangeModel(0, 0, 20);  // a model handed in moves the knob
        s.SliderModel.Value = 10;
        // The new model has twenty steps of 5.25 px, so value 10 sits at 52.5, truncated to 52.
        Assert.Equal(10 + 52, s.KnobButton.ScreenCoordinates.IntPoint.X);

        // the constructors set min, max, then the value, on the slider's own grid
        Assert.Equal(50, new Slider(w, 50, 0, 100).Value);
        Assert.Equal(5, new Slider(w, 5, 25).Value);
        Assert.Equal(19.5f, new Slider(w, 7, 5, 25).KnobButton.WishRect.Left);  // step 2 of 20 in 195 px

        // vertical: the 5 px knob dragged above the track stays on it
        Slider v = new Slider(w, "", 300, 40, 310, 140);
        v.Orientation.Orientation = OrientationClass.OrientationEnum.Vertical;
        v.Value = 5;
        // The drag to y = 10 goes above the track's top at 40, so the value clamps to 0 and the
        // knob stays at the top.
        Drag(w, 305, 90, 305, 10);
        Assert.Equal(0, v.Value);
        Assert.Equal("300,40,310,45", Quad(v.KnobButton.ScreenCoordinates));
    }

    [Fact]
    public void ExButton_TextColorFollowsPointer_PressAndReleaseClicks()
    {
        Window w = NewWindow();
        ExButton b = new ExButton(w, "OK", 100, 100, 200, 130);
        int clicks = 0;
        b.MouseClick += p => clicks++;
        w.HandleMouse(new Point(150, 115), false);
        // Hovering gives blue, pressing gives light blue, and releasing over the button gives blue
        // again with one click. Moving away gives white.
        Assert.Equal(Color.Blue, b.TextColor);
        w.HandleMouse(new Point(150, 115), true);
        Assert.Equal(Color.LightBlue, b.TextColor);
        w.HandleMouse(new Point(150, 115), false);
        Assert.Equal(Color.Blue, b.TextColor);
        Assert.Equal(1, clicks);
        w.HandleMouse(new Point(300, 115), false);
        Assert.Equal(Color.White, b.TextColor);
    }

    [Fact]
    public void Window_ClickOnlyOnPressedComponent_ExternalEventsToIt_HiddenNotHit()
    {
        Window w = NewWindow();
        Button a = new Button(w, "a", 0, 0, 50, 50), b = new Button(w, "b", 100, 0, 150, 50);
        List<string> log = new List<string>();
        foreach (var (name, c) in new[] { ("a", a), ("b", b) })
        {
            c.MouseDown += p => log.Add($"{name} down {p.X},{p.Y}");
            c.MouseUp += p => log.Add($"{name} up {p.X},{p.Y}");
            c.MouseClick += p => log.Add($"{name} click");
            c.MouseExternalMove += (p, x, y) => log.Add($"{name} external move {p.X},{p.Y} by {x},{y}");
            c.MouseExternalUp += p => log.Add($"{name} external up {p.X},{p.Y}");
        }
        Drag(w, 10, 10, 110, 20);
        w.HandleMouse(new Point(110, 20), false);
        // Only the pressed component a follows the drag: the move and the release outside it
        // arrive as external events in screen coordinates, and the move carries its offset 100,10
        // from the press. b still gets MouseUp in its own coordinates (110 − 100, 20 − 0). Neither
        // gets a click, because the press and the release fell on different components.
        Assert.Equal(new[] { "a down 10,10", "a external move 110,20 by 100,10", "b up 10,20", "a external up 110,20" }, log);

        log.Clear();
        b.Visible = false;
        Click(w, b.ScreenCoordinates);
        // Hit testing skips a hidden component, so no handler runs.
        Assert.Empty(log);
    }

    [Fact]
    public void Layout_TopAndLeftTakeEdges_ClientTheRest_InsideBorder_AutoSizeFitsText()
    {
        Window w = NewWindow();
        Component panel = new Component(w, null, 10, 20, 210, 120);
        panel.Border.Left = 5;
        panel.Border.Top = 4;
        panel.Border.Right = 3;
        panel.Border.Bottom = 2;
        Component client = new Component(panel), top = new Component(panel), left = new Component(panel);
        Component free = new Component(panel, null, 50, 60, 70, 80);
        client.Align = Component.AlignEnum.Client;    // added first, still takes only what the others leave
        top.Height = 10;
        top.Align = Component.AlignEnum.Top;
        left.Width = 30;
        left.Align = Component.AlignEnum.Left;
        // The border leaves 15,24 to 207,118 inside. Top takes 10 px of height, left then takes 30
        // px of width below it, and client takes the rest. Free keeps its own coordinates, shifted
        // by the inner origin 15,24.
        Assert.Equal(new[] { "15,24,207,34", "15,34,45,118", "45,34,207,118", "65,84,85,104" },
            new[] { top, left, client, free }.Select(c => Quad(c.ScreenCoordinates)));

        panel.Border.BorderType = Border.BorderTypeEnum.None;
        panel.ReAlign();
        // With no border, ReAlign lays top along the panel's outer edge.
        Assert.Equal("10,20,210,30", Quad(top.ScreenCoordinates));

        AutosizeComponent auto = new AutosizeComponent(w, "Auto", 0, 0, 1, 1);
        auto.Border.Left = auto.Border.Right = 6;
        auto.MakeAutoSize();
        // The auto size is the text width plus the two 6 px side borders, and the height is one
        // line of text.
        Assert.Equal(auto.TextWidth + 12, auto.Width);
        Assert.Equal(BaseGame.UI.GetTextHeight(), auto.Height);
    }

    [Fact]
    public void TabControl_ClickedTabShowsItsPage_RemoveAndPositions_ExTabControlBorders()
    {
        Window w = NewWindow();
        TabControl tc = new TabControl(w, 0, 100, 400, 400);
        TabPage[] pages = { new TabPage(tc, "One", 0, 0, 0, 0), new TabPage(tc, "Two", 0, 0, 0, 0), new TabPage(tc, "Six", 0, 0, 0, 0) };
        Assert.Same(pages[0], tc.VisiblePage);
        // The first page added is shown and selected, together with its tab button.
        Assert.True(pages[0].Visible && pages[0].Selected && pages[0].TabButton.Selected);
        Assert.False(pages[1].Visible || pages[1].Selected || pages[2].Visible);
        int changes = 0;
        tc.Change += sender => changes++;
        Click(w, pages[1].TabButton.ScreenCoordinates);
        Assert.Same(pages[1], tc.VisiblePage);
        Assert.True(pages[1].Visible && pages[1].Selected && pages[1].TabButton.Selected);
        Assert.False(pages[0].Visible || pages[0].Selected || pages[0].TabButton.Selected);
        Assert.Equal(1, changes);
        float tabHeight = BaseGame.UI.GetTextHeight() * 1.5f, bw = pages[0].TabButton.Width;
        // Pages start below the tab row, which is 1.5 text lines high.
        Assert.Equal($"0,{100 + tabHeight},400,400", Quad(pages[1].ScreenCoordinates));

        // buttons centred (the default), then right; removing a page closes the row
        Assert.Equal(new[] { 200 - 1.5f * bw, 200 - 0.5f * bw, 200 + 0.5f * bw }, pages.Select(p => p.TabButton.ScreenCoordinates.Left));
        tc.TabPositions = TabControl.TabPositionsEnum.Right;
        Assert.Equal(new[] { 400 - 3 * bw, 400 - 2 * bw, 400 - bw }, pages.Select(p => p.TabButton.ScreenCoordinates.Left));
        // removing the page on show: its button goes, the first page left shows
        FloatRectangle removed = pages[1].TabButton.ScreenCoordinates;
        Assert.True(tc.RemoveTabPage(pages[1]));
        // A second removal of the same page returns false, and the count stays 2.
        Assert.False(tc.RemoveTabPage(pages[1]));
        Assert.Equal(2, tc.PageCount);
        Assert.Same(pages[0], tc.VisiblePage);
        Assert.True(pages[0].Visible);
        Assert.Equal(new[] { 400 - 2 * bw, 400 - bw }, new[] { pages[0], pages[2] }.Select(p => p.TabButton.ScreenCoordinates.Left));
        // The remaining buttons closed up to the right, so the old rectangle now lies on
        // pages[0]'s button and pages[0] stays shown.
        Click(w, removed);
        Assert.Same(pages[0], tc.VisiblePage);
        // The count reaches 2 over the removal and this click together.
        Assert.Equal(2, changes);

        // the client area's 3 px border holds the pages in; a tab button's side borders narrow its client area
        ExTabControl ex = new ExTabControl(w, 400, 0, 800, 500);
        ExTabPage e1 = new ExTabPage(ex), e2 = new ExTabPage(ex);
        // The ExTabControl spans 400,0 to 800,500, and its pages sit 3 px in from each side, below
        // the tab row.
        Assert.Equal($"403,{tabHeight + 3},797,497", Quad(e1.ScreenCoordinates));
        Assert.Equal(e1.TabButton.Width - 10 - 9, e1.TabButton.ClientWidth);
        Click(w, e2.TabButton.ScreenCoordinates);
        Assert.Same(e2, ex.VisiblePage);
        Assert.False(e1.Visible);
    }

    [Fact]
    public void Models_RangeClampsAndEvents_ListIndexerChange_TextureDataFillsAndClones_FloatPoint()
    {
        DefaultBoundedRangeModel m = new DefaultBoundedRangeModel();
        List<string> events = new List<string>();
        m.ChangedValue += s => events.Add("value");
        m.ChangedExtent += s => events.Add("extent");
        m.ChangedBoundings += s => events.Add("bounds");
        m.Value = 15;
        // The default range tops out at 10, so 15 is clamped and fires a value event.
        Assert.Equal(10, m.Value);
        m.Value = 20;                                        // stays at the maximum: no change
        m.Value = -3;
        // -3 clamps to the minimum 0, and this change is the second value event.
        Assert.Equal(0, m.Value);
        m.Minimum = 12;
        // Raising the minimum to 12, above the old maximum, also moves the maximum to 13 with one
        // bounds event.
        Assert.Equal(13, m.Maximum);
        m.Extent = 4;
        m.AllowExtent = false;
        m.Extent = 2;
        // With AllowExtent off the extent reads 0, and setting it adds no event. Only the earlier
        // set to 4 logged an extent event.
        Assert.Equal(0, m.Extent);
        m.SetRangeProperties(20, 30, 50);
        Assert.Equal(30, m.Value);
        // SetRangeProperties logs one bounds event, then one value event for the new value 30.
        Assert.Equal(new[] { "value", "value", "bounds", "extent", "bounds", "value" }, events);

        DefaultListModel<ListItem> list = new DefaultListModel<ListItem>();
        ListItem a = new ListItem(), b = new ListItem();
        list.Add(a);
        int listChanges = 0;
        list.OnChange += s => listChanges++;
        list[0] = a;
        list[0] = b;
        list.Add(a);
        list.Remove(a);
        list.Remove(a);
        list.Clear();
        // The four counted changes are replacing a with b, adding a, the first remove and Clear.
        // Reassigning the same item and removing an absent one fire nothing.
        Assert.Equal(4, listChanges);

        FloatRectangle pressed = new FloatRectangle(0, 0, 1, 1), normal = new FloatRectangle(1, 2, 3, 4);
        TextureData data = new TextureData { PressedSourceRectangle = pressed, NormalSourceRectangle = normal, BlendMode = DalvaNix.Graphic.GLHelper.BlendModes.OneInvSrcAlpha };
        Assert.Same(normal, data.MouseOverSourceRectangle);
        // States with no rectangle of their own fall back to the normal one, as the same instance.
        Assert.Same(normal, data.GrayedOutSourceRectangle);
        Assert.Same(pressed, data.PressedSourceRectangle);
        data.Add(new FloatRectangle(5, 6, 7, 8));
        data.Add(null);
        TextureData copy = data.Clone();
        // Four state rectangles plus the two added, the null one included.
        Assert.Equal(6, copy.Count);
        Assert.Equal(DalvaNix.Graphic.GLHelper.BlendModes.OneInvSrcAlpha, copy.BlendMode);
        Assert.Null(copy[5]);
        Assert.Equal(data[4].IntRectangle, copy[4].IntRectangle);
        copy[0].Left = 9;
        copy[4].Left = 9;
        Assert.Equal(1, data[0].Left);
        // Clone copies each rectangle, so edits to the copy leave the original at 1 and 5.
        Assert.Equal(5, data[4].Left);

        FloatPoint fp = new FloatPoint(1, 2) + new FloatPoint(3, 4) - new FloatPoint(0.5f, 1);
        // 1 + 3 − 0.5 = 3.5 and 2 + 4 − 1 = 5.
        Assert.Equal(new FloatPoint(3.5f, 5), fp);
        Assert.Equal(new FloatPoint(11.5f, 25), fp + FloatRectangle.CreateRelativeRect(8, 20, 1, 1));
        // Adding or subtracting a rectangle uses its left and top, 8 and 20: 3.5 ± 8 and 5 ± 20.
        Assert.Equal(new FloatPoint(-4.5f, -15), fp - FloatRectangle.CreateRelativeRect(8, 20, 1, 1));
    }

    [Fact]
    public void WindowDraw_VisibleControlsInStateRectangles_HiddenPageNot_TabClientAreaBlended()
    {
        Window w = NewWindow();
        Slider s = new Slider(w, "", 10, 10, 120, 20);
        ExButton b = new ExButton(w, "OK", 200, 10, 300, 40);
        TabControl tc = new TabControl(w, 0, 100, 400, 400);
        TabPage p1 = new TabPage(tc, "One", 0, 0, 0, 0), p2 = new TabPage(tc, "Two", 0, 0, 0, 0);
        ExButton in1 = new ExButton(p1, "A", 10, 10, 60, 30), in2 = new ExButton(p2, "B", 100, 50, 150, 70);
        w.HandleMouse(new Point(250, 20), false);            // over b: its mouse-over rectangle

        string log = RendererLog.Capture(w.RootDraw);
        string[] quads = DrawnQuads(log);
        FloatRectangle t = p1.TabButton.ScreenCoordinates;
        // The texture coordinates pick each control's skin rectangle for its state: the slider
        // track, the knob, b's mouse-over and in1's normal state.
        Assert.Contains(Quad(s.ScreenCoordinates) + " from 0,117", quads);
        Assert.Contains(Quad(s.KnobButton.ScreenCoordinates) + " from 121,117", quads);
        Assert.Contains(Quad(b.ScreenCoordinates) + " from 2,51", quads);
        Assert.Contains(Quad(in1.ScreenCoordinates) + " from 2,1", quads);
        // the selected tab button: background inside its 2 px border, left border beside it
        Assert.Contains(Quad(new FloatRectangle(t.Left + 2, t.Top + 2, t.Right - 2, t.Bottom)) + " from 177,109", quads);
        Assert.Contains(Quad(new FloatRectangle(t.Left, t.Top, t.Left + 2, t.Bottom)) + " from 61,31", quads);
        // in2 lies on the page that is not shown, so none of its quads is drawn.
        Assert.DoesNotContain(quads, q => q.StartsWith(Quad(in2.ScreenCoordinates)));
        // the tab client area's tiles, blended one / one minus source alpha; others with source alpha
        Assert.Contains($"0,{t.Bottom},69,{t.Bottom + 51} from 141,56", quads);
        // 1 and 771 are GL_ONE and GL_ONE_MINUS_SRC_ALPHA, and 3553 is GL_TEXTURE_2D. The 770
        // below is GL_SRC_ALPHA.
        Assert.Contains("glBlendFunc(1, 771)\nglEnable(3553)\nglBindTexture(3553, 0)\nglColor4ub(255, 255, 255, 255)\nglBegin(7)\nglTexCoord2f(141, 56)", log);
        Assert.Contains("glBlendFunc(770, 771)", log);
    }
}
