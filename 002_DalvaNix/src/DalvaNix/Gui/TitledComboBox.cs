/*
 * Combo box with a label aligned to the left and inserted as its first child; Title and TitleColor
 * read and write that label's text and colour. Each constructor path adds the label after the base
 * combo box is built.
 */
namespace DalvaNix.Gui
{
    using DalvaNix.Graphic;

    public class TitledComboBox<T> : ComboBox<T> where T : class
    {
        /// <summary>
        /// Creates a default ListGui with the same parent and passes it to the other constructor.
        /// </summary>
        public TitledComboBox(Component parent, string text)
            : this(parent, text, new ListGui<T>(parent))
        {
        }

        public TitledComboBox(Component parent, string text, ListGuiBase<T> listGuiBase)
            : base(parent, text, listGuiBase)
        {
            // add the label
            this.AddLabel();
        }

        public TitledComboBox(Component parent, string text, int left, int top, int right, int bottom)
            : base(parent, text, left, top, right, bottom)
        {
            // add the label
            this.AddLabel();
        }

        [DalvaNix.Gui.Reflection.AttribInfo(DalvaNix.Gui.Reflection.AttribInfo.Options.Hidden)]
        public string Title
        {
            set
            {
                label.Text = value;
            }
            get
            {
                return label.Text;
            }
        }
        [DalvaNix.Gui.Reflection.AttribInfo(DalvaNix.Gui.Reflection.AttribInfo.Options.Hidden)]
        public Color TitleColor
        {
            set
            {
                label.TextColor = value;
            }
            get
            {
                return label.TextColor;
            }
        }

        private Reflection.InitCodeLabel label;

        private void AddLabel()
        {
            label = new Reflection.InitCodeLabel("");
            // Index 0 places the label ahead of the children the base class created; its alignment
            // is set after insertion.
            this.InsertComponent(0, label);
            label.Align = Component.AlignEnum.Left;
        }
    }
}
