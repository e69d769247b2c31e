namespace DalvaNix.Helpers
{
    /// <summary>
    /// The edit state of the focused field: its text, the cursor and the other end of the selection
    /// (equal to the cursor when nothing is selected).
    /// </summary>
    public static class KeyboardHelper
    {
        public static string currentInput = "";
        public static int currentInputPosition;
        public static int selectionPosition;
    }
}
