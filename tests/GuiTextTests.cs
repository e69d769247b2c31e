/*
 * Drives a Window's text components with simulated mouse and key input and checks their text,
 * focus, selection and Change events. It also captures GL calls through RendererLog to check where
 * glyph cells, selections and cursors are drawn. AddKeys and Type queue chars or Keys into Input's
 * static queue and then have the window handle the keyboard. Click sends a press and then a
 * release at one point. The keyboard tests bypass components: Edit sets KeyboardHelper's static
 * cursor and selection, runs Input.HandleKeyboardInput and checks that both positions end equal.
 * Component.focusedComponent is static, so the first test clears it at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalvaNix.Gui;
using DalvaNix.Helpers;
using Xunit;
using Color = DalvaNix.Graphic.Color;
using Point = DalvaNix.Graphic.Point;

// Reads the opengl32 stand-in's log; the collection also keeps Input's static key queue to one test at a time.
[Collection("OpenGL32 log")]
public class GuiTextTests
{
    /// <summary>
    /// Every element that is not a char must be a boxed Keys value, because it is unboxed to Keys
    /// for the other AddKey overload.
    /// </summary>
    static void AddKeys(object[] keys)
    {
        foreach (object key in keys)
            if (key is char) Input.AddKey((char)key);
            else Input.AddKey((Keys)key);
    }

    static void Type(Window w, params object[] keys)
    {
        AddKeys(keys);
        // Queued keys take effect only here, and they go to the focused component; the 'q' at 70
        // is dropped because nothing has the focus.
        w.HandleKeyboard();
    }

    static void Click(Window w, int x, int y)
    {
        // A press and a release at the same point make a click; releasing at another point (66–67)
        // takes the focus away instead.
        w.HandleMouse(new Point(x, y), true);
        w.HandleMouse(new Point(x, y), false);
    }

    [Fact]
    public void EditField_ClickFocusesTypingEditsAndDrawsCursor()
    {
        Window w = new Window(0, 0, 800, 600);
        EditField field = new EditField(w, "", 10, 10, 200, 29);
        EditField locked = new EditField(w, "fixed", 10, 40, 200, 59) { Editable = false };
        int changes = 0;
        // Change fires once per edit, not once per key: the four keys typed at 45 in one
        // HandleKeyboard call count as one.
        field.Change += sender => changes++;
        Click(w, 50, 20);
        Assert.Same(field, Component.focusedComponent);
        Type(w, 'a', 'b', 'c', Keys.Back);
        Assert.Equal("ab", field.Text);
        Assert.Equal("ab", KeyboardHelper.currentInput);
        Assert.Equal(1, changes);
        Assert.Equal(new[] { 2, 2, 0 }, new[] { field.SelStart, field.SelStop, field.SelLength });
        // SelStop stays at 2, so the selection now covers all of "ab", and typing X at 52 replaces
        // it.
        field.SelStart = 0;
        Assert.Equal(2, field.SelLength);
        Type(w, 'X');
        Assert.Equal("X", field.Text);

        // Setting Text mirrors it into KeyboardHelper.currentInput and moves the cursor to its end
        // without selecting anything.
        field.Text = "hello";
        Assert.Equal("hello", KeyboardHelper.currentInput);
        Assert.Equal(new[] { 5, 5 }, new[] { field.SelStart, field.SelStop });
        // 8 x 16 cells from 5 px right of the field and centred in its 19 px; the cursor after the fifth
        string cursor = "glVertex2i(55, 11)\nglVertex2i(56, 11)\nglVertex2i(56, 27)\nglVertex2i(55, 27)";
        string log = RendererLog.Capture(w.RootDraw);
        Assert.Contains("glBegin(7)\nglVertex2i(15, 11)\nglVertex2i(23, 11)\nglVertex2i(23, 27)\nglVertex2i(15, 27)", log);
        // The fifth glyph, 'o', starts 4 × 8 px after the first, at 15 + 32 = 47, so the one-pixel
        // cursor follows it at x 55.
        Assert.Contains("glVertex2i(47, 11)\nglVertex2i(55, 11)\nglVertex2i(55, 27)\nglVertex2i(47, 27)\nglEnd()", log);
        Assert.Contains(cursor, log);

        // pressed on the field and released outside: the focus goes, keys typed meanwhile are dropped
        w.HandleMouse(new Point(50, 20), true);
        w.HandleMouse(new Point(300, 300), false);
        Assert.Null(Component.focusedComponent);
        Assert.DoesNotContain(cursor, RendererLog.Capture(w.RootDraw));
        Type(w, 'q');
        // The non-editable field does not take the focus when clicked.
        Click(w, 50, 50);
        Assert.Null(Component.focusedComponent);
        Click(w, 50, 20);
        Type(w, Keys.End, '!');
        Assert.Equal("hello!", field.Text);

        // 100 px wide: 16 characters show as 11 cells in its borders, the cursor inside the frame
        EditField other = new EditField(w, "", 10, 70, 110, 89);
        // This selects "el" in "hello!", so typing Y gives "hYlo!", and Left then moves the cursor
        // from 2 back to 1.
        field.SelStart = 1;
        field.SelStop = 3;
        Type(w, 'Y');
        Type(w, Keys.Left);
        Click(w, 50, 80);
        Type(w, "0123456789abcdef".ToCharArray().Cast<object>().ToArray());
        // The cursor lands at 10 + 5 + 11 × 8 = 103: only 11 cells fit, so the view has scrolled
        // to keep the cursor inside the frame.
        Assert.Contains("glVertex2i(103, 71)\nglVertex2i(104, 71)\nglVertex2i(104, 87)\nglVertex2i(103, 87)", RendererLog.Capture(w.RootDraw));
        // the field that gets the focus back goes on at its own cursor; each edit raised Change once
        Click(w, 50, 20);
        Type(w, '#');
        Assert.Equal("h#Ylo!", field.Text);
        // The count is 1 for "abc⌫", then X, '!', Y and '#'; setting Text and pressing Left raised
        // no Change.
        Assert.Equal(5, changes);
        // Clears the static focus so that later tests do not start with this window's field
        // focused.
        Component.focusedComponent = null;
    }

    [Fact]
    public void TitledComboBox_TitleOnTheLeftClickOpensListClickChooses()
    {
        Window w = new Window(0, 0, 800, 600);
        TitledComboBox<string> combo = new TitledComboBox<string>(w, "none");
        combo.Title = "Map";
        combo.TitleColor = Color.LightOrange;
        // The first child is the title label; the second, the box itself, starts at x 24, to the
        // right of the title.
        Component label = combo.Childs[0];
        Assert.Equal("Map", combo.Title);
        Assert.Equal(Component.AlignEnum.Left, label.Align);
        Assert.Equal(24f, combo.Childs[1].ScreenCoordinates.Left);
        // LightOrange is drawn as (255, 200, 128), right before the first quad of the title text.
        Assert.Contains("glColor4ub(255, 200, 128, 255)\nglBegin(7)\nglVertex2i(0, 2)", RendererLog.Capture(w.RootDraw));

        combo.Model.Add("one");
        combo.Model.Add("two");
        int changes = 0;
        combo.Change += sender => changes++;
        // The drop-down list is a child of the window, not of the combo, and it stays hidden until
        // the box is clicked.
        ListGui<string> list = w.Childs.OfType<ListGui<string>>().Single();
        Assert.False(list.Visible);
        Click(w, 60, 10);
        Assert.True(list.Visible);
        Assert.Same(list, w.Childs.Last());
        FloatRectangle r = list.ScreenCoordinates;
        // The list is 32 px tall for its two items, so each row is 16 px high, starting right
        // under the box at y 20.
        Assert.Equal(new[] { 0f, 20f, 100f, 52f }, new[] { r.Left, r.Top, r.Right, r.Bottom });
        // y 41 lies in the second row (36..52), so the click chooses "two" and closes the list.
        Click(w, 50, 20 + 16 + 5);
        Assert.Equal("two", combo.SelectedItem);
        Assert.Equal("two", combo.Text);
        Assert.False(list.Visible);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void EditBox_FocusScrollsToTheCursorAndDrawsTheVisibleSelection()
    {
        // four cells fit: with the cursor at 6 the box shows "cdef", selection 2..6 in blue behind them
        string log = RendererLog.Capture(() => DalvaNix.Game.BaseGame.UI.HandleEditBox(0, 0, "abcdefgh", 6, 2, 32, true));
        // The selection 2..6 covers every visible cell of "cdef", so the blue quad spans the full
        // width from 0 to 32.
        Assert.Equal(new[] { "glColor4ub(0, 0, 255, 255)", "glBegin(7)", "glVertex2i(0, 0)", "glVertex2i(32, 0)" },
            log.Split('\n').Take(4));
        // The vertices are 4 for the selection quad, 4 × 4 for the glyph cells and 4 for the
        // cursor.
        Assert.Equal(4 + 16 + 4, log.Split('\n').Count(l => l.StartsWith("glVertex2i")));
        // The cursor sits after the fourth cell, at x 32.
        Assert.EndsWith("glVertex2i(32, 0)\nglVertex2i(33, 0)\nglVertex2i(33, 16)\nglVertex2i(32, 16)\nglEnd()\n", log);
        // With the last argument false, the box draws in white with no selection and no cursor:
        // only the 16 glyph vertices remain.
        log = RendererLog.Capture(() => DalvaNix.Game.BaseGame.UI.HandleEditBox(0, 0, "abcdefgh", 6, 2, 32, false));
        Assert.StartsWith("glColor4ub(255, 255, 255, 255)\nglBegin(7)\nglVertex2i(0, 0)", log);
        Assert.Equal(16, log.Split('\n').Count(l => l.StartsWith("glVertex2i")));
    }

    // Applies keys (chars or Keys) to text with the cursor and selection end given; returns the text
    // with '|' at the cursor, or null when HandleKeyboardInput said it did not change.
    static string Edit(string text, int cursor, int selection, params object[] keys)
    {
        KeyboardHelper.currentInputPosition = cursor;
        KeyboardHelper.selectionPosition = selection;
        AddKeys(keys);
        bool changed = Input.HandleKeyboardInput(ref text);
        Assert.Equal(text, KeyboardHelper.currentInput);
        // Whatever the keys did, the selection ends collapsed onto the cursor.
        Assert.Equal(KeyboardHelper.currentInputPosition, KeyboardHelper.selectionPosition);
        return changed ? text.Insert(KeyboardHelper.currentInputPosition, "|") : null;
    }

    [Fact]
    public void Keyboard_TypingAndDeletingFollowCursorAndSelection()
    {
        // Cursor 3 with selection end 1 selects "bc", and X replaces it.
        Assert.Equal("aX|d", Edit("abcd", 3, 1, 'X'));
        // With a selection, Back removes it whichever side the cursor is on, and so does Delete at
        // 157.
        Assert.Equal("a|d", Edit("abcd", 1, 3, Keys.Back));
        Assert.Equal("a|d", Edit("abcd", 3, 1, Keys.Delete));
        // Without a selection, Back deletes the character before the cursor and Delete (159) the
        // one after it.
        Assert.Equal("a|cd", Edit("abcd", 2, 2, Keys.Back));
        Assert.Equal("ab|d", Edit("abcd", 2, 2, Keys.Delete));
        Assert.Null(Edit("ab", 0, 0, Keys.Back));
        // A position past the end of the text (9 in "ab") is accepted, and Delete then reports no
        // change.
        Assert.Null(Edit("ab", 9, 9, Keys.Delete));
        // '\b' as a character is not a second Backspace; other keys are ignored.
        Assert.Null(Edit("ab", 2, 2, '\b', Keys.Up, Keys.A));
        // No keys at all means no change, and the cursor position is left where it was.
        Assert.Null(Edit("ab", 1, 1));
        Assert.Equal(1, KeyboardHelper.currentInputPosition);
    }

    [Fact]
    public void Keyboard_MovingKeysPlaceTheCursorAndDropTheSelection()
    {
        Assert.Equal("X|abc", Edit("abc", 2, 2, Keys.Home, 'X'));
        Assert.Equal("abcX|", Edit("abc", 1, 1, Keys.End, 'X'));
        Assert.Equal("X|abc", Edit("abc", 1, 1, Keys.Left, Keys.Left, 'X'));
        Assert.Equal("abcX|", Edit("abc", 2, 2, Keys.Right, Keys.Right, 'X'));
        // Left with a selection puts the cursor at the selection's left end (1), not one step left
        // of the cursor.
        Assert.Equal("aX|bc", Edit("abc", 3, 1, Keys.Left, 'X'));
        // Right puts it at the selection's right end, 2.
        Assert.Equal("abX|c", Edit("abc", 0, 2, Keys.Right, 'X'));
    }
}
