/*
 * A TabControl page whose body sits in the control's client container and whose header is a
 * TabButton created in the tab strip. The constructor links button and page through DataPointer
 * and the click handler, then registers the page with the control, which sets its visibility and
 * selection. Text is stored on the button, and setting it resizes the button and repositions the
 * strip. Selected and GrayedOut are copied onto the button. An optional delegate lets callers
 * render extra content from PostDraw.
 */
namespace DalvaNix.Gui
{
    using DalvaNix.Game;
    using DalvaNix.Graphic;
    using DalvaNix.Gui.Reflection;

    [AttribInfo(AttribInfo.Options.Public | AttribInfo.Options.Fake, 1)]
    public class TabPage : Component
    {
        public delegate void RenderComponent();


        /// <summary>
        /// Added to the text width of the tab button; text 60 wide gives an 80-wide button.
        /// </summary>
        private const float borderWidth = 20;

        internal TabButton tabButton;
        private RenderComponent renderComponent;
        private bool selected;


        /// <summary>
        /// The button height is 1.5 text heights. parent.Add runs last because it reads the button
        /// height and positions the buttons.
        /// </summary>
        public TabPage(TabControl parent, TabPage.RenderComponent renderCode)
            : base(parent.clientContainer)
        {
            this.NoTextDraw = true;

            tabButton = new TabButton(parent.tabButtons);
            tabButton.Height = BaseGame.UI.GetTextHeight() * 1.5f;
            tabButton.DataPointer = this;
            tabButton.MouseClick += new OnMousePosEvent(this.TabButton_OnMouseClick);
            tabButton.GrayedOutSourceRectangle = tabButton.NormalSourceRectangle;
            this.BackgroundTexture = null;
            this.Align = Component.AlignEnum.Client;
            this.renderComponent = renderCode;

            parent.Add(this);
        }
        public TabPage(TabControl parent)
            : this(parent, null)
        {
        }
        /// <summary>
        /// The position arguments are ignored; only the text is applied.
        /// </summary>
        public TabPage(TabControl parent, string text, int left, int top, int right, int bottom)
            : this(parent)
        {
            this.Text = text;
        }


        [AttribInfo(AttribInfo.Options.Readonly | AttribInfo.Options.Public)]
        public override string Text
        {
            get
            {
                return tabButton.Text;
            }
            // Resizes the button to fit the text and asks the owning TabControl to recompute tab
            // positions.
            set
            {
                tabButton.Text = value;
                tabButton.Width = tabButton.TextWidth + borderWidth;
                this.GetTabControl().UpdatePositions();
            }
        }

        public TabButton TabButton
        {
            get { return tabButton; }
            set { tabButton = value; }
        }

        [AttribInfo(AttribInfo.Options.Hidden)]
        public override bool GrayedOut
        {
            get
            {
                return base.GrayedOut;
            }
            set
            {
                // Only a change is passed on, to the page and its button together.
                if (value != GrayedOut)
                {
                    base.GrayedOut = value;
                    tabButton.GrayedOut = value;
                }
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                if (selected == value) return;

                selected = value;
                tabButton.Selected = value;
            }
        }


        /// <summary>
        /// Hands the click to the control, which shows the page stored in the button's DataPointer.
        /// </summary>
        public void TabButton_OnMouseClick(Point p)
        {
            this.GetTabControl().OnTabButtonClick(tabButton);
        }

        /// <summary>
        /// Goes up two levels, from the client container to the control, so it requires the page to
        /// still be inside the client container.
        /// </summary>
        private TabControl GetTabControl()
        {
            return (this.Parent as DontThisButChildsLayoutContainer).Parent as TabControl;
        }

        protected override void PostDraw()
        {
            if (renderComponent != null) renderComponent();
        }
    }
}
