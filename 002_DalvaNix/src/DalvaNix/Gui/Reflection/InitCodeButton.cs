namespace DalvaNix.Gui.Reflection
{
    /// <summary>
    /// A button of a given size, as GUI init code creates it.
    /// </summary>
    public class InitCodeButton : Button
    {
        public InitCodeButton(Component parent, string text, int width, int height)
            : base(parent, text, width, height)
        {
        }
    }
}
