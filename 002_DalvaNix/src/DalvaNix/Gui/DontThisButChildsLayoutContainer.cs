namespace DalvaNix.Gui
{
    /// <summary>
    /// The layout container a TabControl holds its pages in; it draws like any component.
    /// </summary>
    public class DontThisButChildsLayoutContainer : LayoutContainer
    {
        public DontThisButChildsLayoutContainer(Component parent)
            : base(parent)
        {
        }
    }
}
