namespace DalvaNix.Gui.Reflection
{
    /// <summary>
    /// A layout container as GUI init code creates it.
    /// </summary>
    public class InitCodeLayoutContainer : LayoutContainer
    {
        public InitCodeLayoutContainer(Component parent)
            : base(parent)
        {
        }
    }
}
