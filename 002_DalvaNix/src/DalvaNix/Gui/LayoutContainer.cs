namespace DalvaNix.Gui
{
    /// <summary>
    /// A component that holds and lays out other components.
    /// </summary>
    public class LayoutContainer : Component
    {
        public LayoutContainer(Component parent)
            : base(parent)
        {
        }
    }
}
