/*
 * Wraps a Button that fills the box and a list component that starts hidden. A click on the button
 * hides the list if it is open. Otherwise it places the list under the box, one text line high per
 * model item, and adds it to the box's parent. A change in the list hides it, copies the chosen
 * item's text to the button and raises the box's own Change.
 */
namespace DalvaNix.Gui
{
    using DalvaNix.Game;
    using DalvaNix.Graphic;

    /// <summary>
    /// A button showing the chosen item (Text). A click on it opens the list below the box, in the
    /// box's parent and above its other children; a click there chooses an item (SelectedItem, Change)
    /// and closes the list.
    /// </summary>
    public class ComboBox<T> : Component where T : class
    {
        private Button button;
        private ListGuiBase<T> listGui;

        public ComboBox(Component parent, string text, ListGuiBase<T> listGui)
            : this(parent, text, 0, 0, 100, 20, listGui)
        {
        }

        public ComboBox(Component parent, string text, int left, int top, int right, int bottom)
            : this(parent, text, left, top, right, bottom, new ListGui<T>(parent))
        {
        }

        private ComboBox(Component parent, string text, int left, int top, int right, int bottom, ListGuiBase<T> listGui)
            : base(parent, text, left, top, right, bottom)
        {
            // The inner button draws the text, so the box itself draws none.
            NoTextDraw = true;
            button = new Button(this, text);
            button.Align = AlignEnum.Client;
            button.MouseClick += new OnMousePosEvent(Button_OnMouseClick);
            this.listGui = listGui;
            listGui.Visible = false;
            listGui.Change += new EventClass.ChangeEvent(ListGui_OnChange);
        }

        public override string Text { get { return button.Text; } set { button.Text = value; } }
        public ListModel<T> Model { get { return listGui.Model; } }
        public T SelectedItem { get { return listGui.SelectedItem; } }

        private void Button_OnMouseClick(Point p)
        {
            if (listGui.Visible)
            {
                listGui.Visible = false;
                return;
            }
            // Example: for a WishRect with left 10, bottom 40 and width 120, and a model of 5
            // items, the list goes to (10, 40) and is 120 wide and 80 high, since a text line is
            // 16 pixels.
            FloatRectangle rect = WishRect;
            listGui.WishRect.Left = rect.Left;
            listGui.WishRect.Top = rect.Bottom;
            listGui.Width = rect.Width;
            listGui.Height = Model.Count * BaseGame.UI.GetTextHeight();
            listGui.Visible = true;
            Parent.AddComponent(listGui);
        }

        private void ListGui_OnChange(object sender)
        {
            listGui.Visible = false;
            // This expects the list to have a selected item when it reports a change, because
            // ToString is called on it.
            Text = SelectedItem.ToString();
            OnChange(this);
        }
    }
}
