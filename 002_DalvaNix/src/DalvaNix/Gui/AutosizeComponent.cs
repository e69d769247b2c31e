namespace DalvaNix.Gui
{
    using DalvaNix.Game;

    /// <summary>
    /// A component that can size itself to its text.
    /// </summary>
    public class AutosizeComponent : Component
    {
        public AutosizeComponent(Component parent, string text, int left, int top, int right, int bottom)
            : base(parent, text, left, top, right, bottom)
        {
        }

        /// <summary>
        /// Makes the client area as wide as the text and one text line high.
        /// </summary>
        public void MakeAutoSize()
        {
            Width = TextWidth + Width - ClientWidth;
            Height = BaseGame.UI.GetTextHeight() + Height - ClientHeight;
        }
    }
}
