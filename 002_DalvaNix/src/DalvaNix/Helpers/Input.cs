using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalvaNix.Helpers
{
    /// <summary>
    /// The keys the window received, one call per key, until a field applies them to its text at
    /// KeyboardHelper's cursor and selection.
    /// </summary>
    public static class Input
    {
        private static Queue<object> keys = new Queue<object>();

        /// <summary>
        /// A typed character; control characters come as keys.
        /// </summary>
        public static void AddKey(char c)
        {
            if (!Char.IsControl(c))
                keys.Enqueue(c);
        }

        /// <summary>
        /// Back, Delete, Left, Right, Home or End; other keys are ignored.
        /// </summary>
        public static void AddKey(Keys key)
        {
            if (key == Keys.Back || key == Keys.Delete || key == Keys.Left || key == Keys.Right ||
                key == Keys.Home || key == Keys.End)
                keys.Enqueue(key);
        }

        public static void Clear()
        {
            keys.Clear();
        }

        /// <summary>
        /// Applies the keys received since the last call to text and KeyboardHelper's state; true when
        /// the text changed.
        /// </summary>
        public static bool HandleKeyboardInput(ref string text)
        {
            if (keys.Count == 0)
                return false;
            string oldText = text;
            int cursor = MathHelper.Clamp(KeyboardHelper.currentInputPosition, 0, text.Length);
            int selection = MathHelper.Clamp(KeyboardHelper.selectionPosition, 0, text.Length);
            while (keys.Count > 0)
            {
                object key = keys.Dequeue();
                Keys k = key is char ? Keys.None : (Keys)key;
                int start = Math.Min(cursor, selection);
                int length = Math.Abs(cursor - selection);
                if (key is char || (length > 0 && (k == Keys.Back || k == Keys.Delete)))
                {
                    text = text.Remove(start, length);
                    if (key is char)
                        text = text.Insert(start++, key.ToString());
                    cursor = start;
                }
                else if (k == Keys.Back && cursor > 0)
                    text = text.Remove(--cursor, 1);
                else if (k == Keys.Delete && cursor < text.Length)
                    text = text.Remove(cursor, 1);
                else if (k == Keys.Left)
                    cursor = length > 0 ? start : Math.Max(cursor - 1, 0);
                else if (k == Keys.Right)
                    cursor = length > 0 ? start + length : Math.Min(cursor + 1, text.Length);
                else if (k == Keys.Home)
                    cursor = 0;
                else if (k == Keys.End)
                    cursor = text.Length;
                selection = cursor;
            }
            KeyboardHelper.currentInput = text;
            KeyboardHelper.currentInputPosition = cursor;
            KeyboardHelper.selectionPosition = selection;
            return text != oldText;
        }
    }
}
