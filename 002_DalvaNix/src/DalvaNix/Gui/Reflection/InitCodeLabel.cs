namespace DalvaNix.Gui.Reflection
{
    /// <summary>
    /// A text as GUI init code creates it: a component as wide as its text, which it draws.
    /// </summary>
    public class InitCodeLabel : AutosizeComponent
    {
        public InitCodeLabel(string text)
            : base(null, text, 0, 0, 0, 0)
        {
            MakeAutoSize();
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; MakeAutoSize(); }
        }
    }
}
