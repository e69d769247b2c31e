using System.Windows.Forms;
using DalvaNix.Helpers;
using Xunit;

// Input's key queue and KeyboardHelper are static: the tests that use them share this collection.
[Collection("Keyboard input")]
public class GuiTextKeyboardTests
{
    // Applies keys (chars or Keys) to text with the cursor and selection end given; returns the text
    // with '|' at the cursor, or null when HandleKeyboardInput said it did not change.
    static string Edit(string text, int cursor, int selection, params object[] keys)
    {
        KeyboardHelper.currentInputPosition = cursor;
        KeyboardHelper.selectionPosition = selection;
        foreach (object key in keys)
            if (key is char)
                Input.AddKey((char)key);
            else
                Input.AddKey((Keys)key);
        bool changed = Input.HandleKeyboardInput(ref text);
        Assert.Equal(text, KeyboardHelper.currentInput);
        Assert.Equal(KeyboardHelper.currentInputPosition, KeyboardHelper.selectionPosition);
        return changed ? text.Insert(KeyboardHelper.currentInputPosition, "|") : null;
    }

    [Fact]
    public void TypingAndDeletingFollowCursorAndSelection()
    {
        Assert.Equal("aX|d", Edit("abcd", 3, 1, 'X'));
        Assert.Equal("a|d", Edit("abcd", 1, 3, Keys.Back));
        Assert.Equal("a|d", Edit("abcd", 3, 1, Keys.Delete));
        Assert.Equal("a|cd", Edit("abcd", 2, 2, Keys.Back));
        Assert.Equal("ab|d", Edit("abcd", 2, 2, Keys.Delete));
        Assert.Null(Edit("ab", 0, 0, Keys.Back));
        Assert.Null(Edit("ab", 9, 9, Keys.Delete));
        // '\b' as a character is not a second Backspace; other keys are ignored.
        Assert.Null(Edit("ab", 2, 2, '\b', Keys.Up, Keys.A));
        Assert.Null(Edit("ab", 1, 1));
        Assert.Equal(1, KeyboardHelper.currentInputPosition);
    }

    [Fact]
    public void MovingKeysPlaceTheCursorAndDropTheSelection()
    {
        Assert.Equal("X|abc", Edit("abc", 2, 2, Keys.Home, 'X'));
        Assert.Equal("abcX|", Edit("abc", 1, 1, Keys.End, 'X'));
        Assert.Equal("X|abc", Edit("abc", 1, 1, Keys.Left, Keys.Left, 'X'));
        Assert.Equal("abcX|", Edit("abc", 2, 2, Keys.Right, Keys.Right, 'X'));
        Assert.Equal("aX|bc", Edit("abc", 3, 1, Keys.Left, 'X'));
        Assert.Equal("abX|c", Edit("abc", 0, 2, Keys.Right, 'X'));
    }
}
