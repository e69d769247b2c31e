namespace DalvaNix.Gui
{
    /// <summary>
    /// A list on screen of the items of a ListModel; choosing one raises Change.
    /// </summary>
    public class ListGuiBase<T> : Component where T : class
    {
        private ListModel<T> model = new DefaultListModel<T>();
        private T selectedItem;

        public ListGuiBase(Component parent)
            : base(parent)
        {
            NoTextDraw = true;
        }

        public ListModel<T> Model { get { return model; } }

        public T SelectedItem
        {
            get { return selectedItem; }
            protected set { selectedItem = value; OnChange(this); }
        }
    }
}
