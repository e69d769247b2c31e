namespace DalvaNix.Gui
{
    /// <summary>
    /// A layout container that draws its children but not itself.
    /// </summary>
    public class DontThisButChildsLayoutContainer : LayoutContainer
    {
        public DontThisButChildsLayoutContainer(Component parent)
            : base(parent)
        {
        }

        protected override void Draw()
        {
            foreach (Component child in Childs) child.RootDraw();
        }
    }
}
