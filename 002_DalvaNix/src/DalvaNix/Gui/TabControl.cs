/*
 * Tabbed container built from two child containers: a strip aligned to the top that holds one
 * TabButton per page, and a client-aligned area that holds the TabPage bodies. Pages register
 * through Add from their own constructors. The control then keeps the page list, tracks the
 * visible page, sizes the strip to the tallest tab button, and lines the buttons up left to right
 * from an offset chosen by TabPositions. A click on a tab button reaches OnTabButtonClick, which
 * switches VisiblePage and raises OnChange.
 */
namespace DalvaNix.Gui
{
    using System;
    using System.Collections.Generic;
    using DalvaNix.Graphic;
    using DalvaNix.Gui.Reflection;

    public class TabControl : Component
    {
        public enum TabPositionsEnum
        {
            Center,
            Left,
            Right
        }

        public static readonly FloatRectangle TabControlGfxRect = FloatRectangle.CreateRelativeRect(141, 56, 69, 51);

        public TabControl(Component parent, string text, int left, int top, int right, int bottom)
            : base(parent, text, left, top, right, bottom)
        {
            this.Border.BorderType = DalvaNix.Gui.Border.BorderTypeEnum.None;

            this.tabButtons = new InitCodeLayoutContainer(this);
            tabButtons.Align = Component.AlignEnum.Top;
            tabButtons.BackgroundTexture = null;

            // The client container draws the tab body image from the GUI texture, while the
            // control and the strip have no background.
            this.clientContainer = new DontThisButChildsLayoutContainer(this);
            this.clientContainer.TextureData.BlendMode = DalvaNix.Graphic.GLHelper.BlendModes.OneInvSrcAlpha;
            this.clientContainer.Align = Component.AlignEnum.Client;
            this.clientContainer.NormalSourceRectangle = TabControl.TabControlGfxRect;
            this.clientContainer.CopyDraw = Component.CopyDrawEnum.CopyAll;
            this.clientContainer.BackgroundTexture = DalvaNix.Gui.Component.guiTexture;

            this.BackgroundTexture = null;
        }

        public TabControl(Component parent, int left, int top, int right, int bottom)
            : this(parent, null, left, top, right, bottom)
        {
        }

        public TabControl(Component parent)
            : this(parent, 0, 0, 400, 300)
        {
        }


        public TabPage GetPage(int index) { return tabPages[index]; }
        /// <summary>
        /// Replaces only the list entry; buttons, containers and the visible page are left as they
        /// were.
        /// </summary>
        public void SetPage(int index, TabPage value) { tabPages[index] = value; }

        public int PageCount { get { return tabPages.Count; } }

        public TabPage VisiblePage
        {
            get
            {
                return visiblePage;
            }
            // Ignores null and the page already visible. The old page is hidden and deselected
            // before the new one is shown and selected, then OnChange is raised.
            set
            {
                if (value != VisiblePage && value != null)
                {
                    if (visiblePage != null)
                    {
                        visiblePage.Selected = false;
                        visiblePage.Visible = false;
                    }

                    visiblePage = value;

                    visiblePage.Visible = true;
                    visiblePage.Selected = true;
                    OnChange(this);
                }
            }
        }

        [AttribInfo(AttribInfo.Options.Hidden)]
        public TabPositionsEnum TabPositions
        {
            get
            {
                return tabPositions;
            }
            set
            {
                // A new alignment repositions the buttons at once.
                if (value != tabPositions) { tabPositions = value; UpdatePositions(); }
            }
        }


        [AttribInfo(AttribInfo.Options.Hidden)]
        private List<TabPage> tabPages =
            new List<TabPage>();

        private TabPage visiblePage;

        internal InitCodeLayoutContainer tabButtons;
        protected internal DontThisButChildsLayoutContainer clientContainer;

        private FloatPoint tabButtonsSize = new FloatPoint();
        private TabPositionsEnum tabPositions;


        /// <summary>
        /// Raises the strip height to the tallest button so far. The first page becomes the
        /// visible, selected page without raising OnChange; later pages start hidden and
        /// deselected.
        /// </summary>
        internal void Add(TabPage tabPage)
        {
            tabPages.Add(tabPage);

            this.tabButtonsSize.Y = System.Math.Max(tabButtonsSize.Y, tabPage.TabButton.Height);

            this.tabButtons.Height = this.tabButtonsSize.Y;

            if (visiblePage == null) { visiblePage = tabPage; visiblePage.Selected = true; }
            else
            {
                tabPage.Visible = false;
                tabPage.Selected = false;
            }

            UpdatePositions();
        }

        /// <summary>
        /// Returns false and changes nothing if the page is not in the list. If the removed page
        /// was visible, the field is cleared first so the VisiblePage setter does not hide the
        /// removed page, and the first remaining page is shown. The strip height is recomputed and
        /// becomes 0 when no pages remain.
        /// </summary>
        public bool RemoveTabPage(TabPage tabPage)
        {
            bool res = tabPages.Remove(tabPage);

            if (res)
            {
                tabButtons.Childs.Remove(tabPage.TabButton);
                clientContainer.Childs.Remove(tabPage);
                if (visiblePage == tabPage)
                {
                    visiblePage = null;
                    VisiblePage = tabPages.Count > 0 ? tabPages[0] : null;
                }

                this.tabButtonsSize.Y = 0;
                for(int i=0; i<tabPages.Count; i++)
                {
                    var curPage = tabPages[i];

                    this.tabButtonsSize.Y = System.Math.Max(tabButtonsSize.Y, curPage.TabButton.Height);

                }
                this.tabButtons.Height = this.tabButtonsSize.Y;

                UpdatePositions();
            }

            return res;
        }

        /// <summary>
        /// Sums button widths (each truncated to int) and picks a start offset: centred, flush
        /// right, or 0 for Left. Example: client width 400 and three 60-wide buttons give a total
        /// of 180; Center starts at 110 and places buttons at 110, 170 and 230, while Right starts
        /// at 220.
        /// </summary>
        internal void UpdatePositions()
        {
            this.tabButtonsSize.X = 0;

            for (int i = 0; i < tabPages.Count; i++) tabButtonsSize.X += (int)(tabPages[i]).TabButton.Width;

            float left = 0;
            switch (tabPositions)
            {
                case TabPositionsEnum.Center:
                    float halfWidth = tabButtonsSize.X / 2.0f;
                    left = ClientWidth / 2.0f - halfWidth;
                    break;

                case TabPositionsEnum.Right:
                    left = ClientWidth - tabButtonsSize.X;
                    break;

                case TabPositionsEnum.Left:
                default:
                    left = 0;
                    break;
            }

            for (int i = 0; i < tabPages.Count; i++)
            {
                Button currentButton = tabPages[i].TabButton;
                // Width and height are read before Left and Top are set and written back
                // afterwards. Placement advances by each untruncated width.
                float width = currentButton.WishRect.Width;
                float height = currentButton.WishRect.Height;
                currentButton.WishRect.Left = left;
                currentButton.WishRect.Top = 0;
                currentButton.WishRect.Width = width;
                currentButton.WishRect.Height = height;

                left += width;
            }

            ReAlign();
        }

        /// <summary>
        /// Relies on each tab button's DataPointer holding its TabPage; any other DataPointer gives
        /// null, which the setter ignores.
        /// </summary>
        internal void OnTabButtonClick(Button sender)
        {
            VisiblePage = sender.DataPointer as TabPage;
        }
    }
}
