namespace DalvaNix.Gui
{
    using System;
    using System.Collections.Generic;
    using DalvaNix.Game;
    using DalvaNix.Graphic;

    /// <summary>
    /// A GUI element in a tree. WishRect places it in its parent's client area (the part inside the
    /// parent's border). With an Align the parent places it instead: Top and Left take that edge of
    /// what is left of the client area (keeping their height or width), Client takes what remains
    /// after them. RootDraw draws it and its children; a root component (Window) hands it the mouse.
    /// </summary>
    public class Component
    {
        public enum AlignEnum
        {
            None,
            Client,
            Top,
            Left
        }

        /// <summary>
        /// How the source rectangle covers the component: None stretches it once, CopyX repeats it
        /// across (stretched to the height), CopyAll repeats it across and down.
        /// </summary>
        public enum CopyDrawEnum
        {
            None,
            CopyX,
            CopyAll
        }

        /// <summary>The GUI art; the project lacks it, so it is a blank placeholder.</summary>
        protected static Texture guiTexture = new Texture("Gui.png");

        /// <summary>The component that takes the keyboard input.</summary>
        public static Component focusedComponent;

        protected string text;
        /// <summary>Where the component is on screen; brought up to date by GetScreenCoordinates.</summary>
        protected FloatRectangle screenCoordinates = new FloatRectangle(0, 0, 0, 0);
        /// <summary>The client area (in client coordinates) left after the children aligned Top and Left.</summary>
        protected FloatRectangle remainingClientRect = new FloatRectangle(0, 0, 0, 0);
        /// <summary>Set when the layout changed, so screenCoordinates is stale.</summary>
        protected bool recalculateRect = true;

        private Component parent;
        private List<Component> childs = new List<Component>();
        private FloatRectangle wishRect;
        private AlignEnum align;
        private Border border;
        private TextureData textureData = new TextureData();
        private bool grayedOut, mouseOver, aligning;

        // the pointer as a root component last saw it
        private Component mouseOverComponent, pressedComponent;
        private Point lastMousePosition;
        private bool lastButtonDown;

        public Component(Component parent)
            : this(parent, null, 0, 0, 100, 100)
        {
        }

        /// <summary>
        /// Joins the parent's children without laying the parent out (AddComponent does that).
        /// </summary>
        public Component(Component parent, string text, int left, int top, int right, int bottom)
        {
            this.text = text;
            this.wishRect = new FloatRectangle(left, top, right, bottom);
            this.border = new Border(this);
            this.textureData.Texture = guiTexture;
            this.TextColor = Color.White;
            this.Visible = true;
            this.parent = parent;
            if (parent != null) parent.childs.Add(this);
            ReAlign();
        }


        public event OnMousePosEvent MouseClick;
        public event OnMousePosEvent MouseDown;
        public event OnMousePosEvent MouseUp;
        public event OnMousePosEvent MouseExternalUp;
        public event OnMouseMoveEvent MouseMove;
        public event OnMouseMoveEvent MouseExternalMove;
        /// <summary>Raised by OnChange.</summary>
        public event EventClass.ChangeEvent Change;


        public virtual string Text { get { return text; } set { text = value; } }
        public virtual bool GrayedOut { get { return grayedOut; } set { grayedOut = value; } }

        public bool IsFocusable { get; set; }
        public bool HasFocus { get { return focusedComponent == this; } }
        public bool NoTextDraw { get; set; }
        public CopyDrawEnum CopyDraw { get; set; }
        /// <summary>Hidden components are neither drawn nor hit by the mouse.</summary>
        public bool Visible { get; set; }
        public Color TextColor { get; set; }
        public int TextWidth { get { return BaseGame.UI.GetTextWidth(text); } }
        public object DataPointer { get; set; }
        public bool HasChangeEvent { get { return Change != null; } }

        public AlignEnum Align
        {
            get { return align; }
            set { align = value; LayOut(); }
        }

        public float Width
        {
            get { return wishRect.Width; }
            set { wishRect.Width = value; LayOut(); }
        }

        public float Height
        {
            get { return wishRect.Height; }
            set { wishRect.Height = value; LayOut(); }
        }

        public float ClientWidth { get { return Inset(wishRect).Width; } }
        public float ClientHeight { get { return Inset(wishRect).Height; } }

        /// <summary>The place in the parent's client area; the parent overwrites it when Align is set.</summary>
        public FloatRectangle WishRect { get { return wishRect; } }

        public FloatRectangle ScreenCoordinates
        {
            get
            {
                if (recalculateRect) GetScreenCoordinates();
                return screenCoordinates;
            }
        }

        public Component Parent { get { return parent; } }
        public List<Component> Childs { get { return childs; } }
        public Border Border { get { return border; } }

        public TextureData TextureData { get { return textureData; } }
        public Texture BackgroundTexture { get { return textureData.Texture; } set { textureData.Texture = value; } }
        public FloatRectangle NormalSourceRectangle { get { return textureData.NormalSourceRectangle; } set { textureData.NormalSourceRectangle = value; } }
        public FloatRectangle MouseOverSourceRectangle { get { return textureData.MouseOverSourceRectangle; } set { textureData.MouseOverSourceRectangle = value; } }
        public FloatRectangle PressedSourceRectangle { get { return textureData.PressedSourceRectangle; } set { textureData.PressedSourceRectangle = value; } }
        public FloatRectangle GrayedOutSourceRectangle { get { return textureData.GrayedOutSourceRectangle; } set { textureData.GrayedOutSourceRectangle = value; } }

        /// <summary>The TextureData index of the state to draw.</summary>
        protected virtual int StateIndex
        {
            get { return GrayedOut ? TextureData.IndexGrayedOut : mouseOver ? TextureData.IndexMouseOver : TextureData.IndexNormal; }
        }


        protected void OnChange(object sender)
        {
            if (Change != null) Change(sender);
        }

        public void AddComponent(Component component)
        {
            InsertComponent(childs.Count, component);
        }

        /// <summary>
        /// Makes component the child at index (taking it from its former parent) and lays this out.
        /// </summary>
        public void InsertComponent(int index, Component component)
        {
            if (component.parent != null) component.parent.childs.Remove(component);
            component.parent = this;
            childs.Insert(Math.Min(index, childs.Count), component);
            ReAlign();
        }

        public Component GetRootComponent()
        {
            Component root = this;
            while (root.parent != null) root = root.parent;
            return root;
        }

        /// <summary>
        /// Lays out the children (HandleReAlign) and marks the screen coordinates stale. A call made
        /// while this is being laid out only marks them.
        /// </summary>
        public void ReAlign()
        {
            recalculateRect = true;
            if (aligning) return;
            aligning = true;
            HandleReAlign();
            aligning = false;
        }

        protected virtual void HandleReAlign()
        {
            FloatRectangle rest = new FloatRectangle(0, 0, ClientWidth, ClientHeight);
            foreach (Component child in childs)
            {
                FloatRectangle wish = child.wishRect;
                if (child.align == AlignEnum.Top)
                {
                    child.wishRect = new FloatRectangle(rest.Left, rest.Top, rest.Right, rest.Top + wish.Height);
                    rest.Top = child.wishRect.Bottom;
                }
                else if (child.align == AlignEnum.Left)
                {
                    child.wishRect = new FloatRectangle(rest.Left, rest.Top, rest.Left + wish.Width, rest.Bottom);
                    rest.Left = child.wishRect.Right;
                }
            }
            foreach (Component child in childs)
                if (child.align == AlignEnum.Client) child.wishRect = rest.Clone();
            remainingClientRect = rest;
            foreach (Component child in childs) child.ReAlign();
        }

        // a change of the own size or alignment: the parent places this anew
        private void LayOut()
        {
            if (parent != null) parent.ReAlign();
            else ReAlign();
        }

        // r without the border
        private FloatRectangle Inset(FloatRectangle r)
        {
            if (border.BorderType != DalvaNix.Gui.Border.BorderTypeEnum.Border) return r.Clone();
            return new FloatRectangle(r.Left + border.Left, r.Top + border.Top, r.Right - border.Right, r.Bottom - border.Bottom);
        }

        public FloatRectangle GetScreenCoordinates()
        {
            float left = wishRect.Left, top = wishRect.Top;
            if (parent != null)
            {
                FloatRectangle parentClient = parent.Inset(parent.ScreenCoordinates);
                left += parentClient.Left;
                top += parentClient.Top;
            }
            screenCoordinates = FloatRectangle.CreateRelativeRect(left, top, wishRect.Width, wishRect.Height);
            recalculateRect = false;
            return screenCoordinates;
        }


        public virtual void HandleKeyboardInput()
        {
        }

        public virtual void UpdateEvent()
        {
        }


        /// <summary>
        /// Draws the component unless it is hidden.
        /// </summary>
        public void RootDraw()
        {
            if (Visible) Draw();
        }

        /// <summary>
        /// Background in the client area and the border around it, in the current state's source
        /// rectangles; the text centred; PostDraw; then the children.
        /// </summary>
        protected virtual void Draw()
        {
            if (recalculateRect) GetScreenCoordinates();
            FloatRectangle all = screenCoordinates, client = Inset(all);
            int state = StateIndex;
            DrawTexture(textureData, state, client, CopyDraw);
            if (border.BorderType == DalvaNix.Gui.Border.BorderTypeEnum.Border)
            {
                DrawTexture(border.LeftTexture, state, new FloatRectangle(all.Left, all.Top, client.Left, all.Bottom), CopyDrawEnum.None);
                DrawTexture(border.RightTexture, state, new FloatRectangle(client.Right, all.Top, all.Right, all.Bottom), CopyDrawEnum.None);
                DrawTexture(border.TopTexture, state, new FloatRectangle(client.Left, all.Top, client.Right, client.Top), CopyDrawEnum.None);
                DrawTexture(border.BottomTexture, state, new FloatRectangle(client.Left, client.Bottom, client.Right, all.Bottom), CopyDrawEnum.None);
            }
            if (!NoTextDraw && !string.IsNullOrEmpty(text))
                BaseGame.UI.WriteText((int)(client.Left + (client.Width - TextWidth) / 2),
                    (int)(client.Top + (client.Height - BaseGame.UI.GetTextHeight()) / 2), text, TextColor);
            PostDraw();
            foreach (Component child in childs) child.RootDraw();
        }

        private static void DrawTexture(TextureData data, int state, FloatRectangle screen, CopyDrawEnum copy)
        {
            FloatRectangle source = data[state];
            if (source == null) source = data.NormalSourceRectangle;
            if (data.Texture == null || source == null || source.Width <= 0 || source.Height <= 0) return;
            DalvaNix.OpenGL.OpenGL.glBlendFunc(data.BlendMode == GLHelper.BlendModes.OneInvSrcAlpha ?
                DalvaNix.OpenGL.AlphaSource.One : DalvaNix.OpenGL.AlphaSource.SrcAlpha, DalvaNix.OpenGL.AlphaDest.OneMinusSrcAlpha);
            float stepX = copy == CopyDrawEnum.None ? screen.Width : source.Width;
            float stepY = copy == CopyDrawEnum.CopyAll ? source.Height : screen.Height;
            for (float y = screen.Top; y < screen.Bottom; y += stepY)
                for (float x = screen.Left; x < screen.Right; x += stepX)
                {
                    // a repeated piece cut at the right or bottom edge shows that much of the source
                    float width = Math.Min(stepX, screen.Right - x), height = Math.Min(stepY, screen.Bottom - y);
                    data.Texture.RenderOnScreen(new FloatRectangle(x, y, x + width, y + height).IntRectangle,
                        FloatRectangle.CreateRelativeRect(source.Left, source.Top, copy == CopyDrawEnum.None ? source.Width : width,
                            copy == CopyDrawEnum.CopyAll ? height : source.Height).IntRectangle);
                }
        }

        protected virtual void PostDraw()
        {
        }


        /// <summary>
        /// A root component's mouse handling, once a frame: the visible component under the pointer
        /// gets enter and exit, move, down, up, and a click on an up over the component that had the
        /// down; the pressed component gets External move and up while the pointer is elsewhere.
        /// Points are relative to the receiving component's top left corner.
        /// </summary>
        protected void HandleRootMouse(Point position, bool buttonDown)
        {
            Component hit = ComponentAt(position);
            float dx = position.X - lastMousePosition.X, dy = position.Y - lastMousePosition.Y;
            if (hit != mouseOverComponent)
            {
                if (mouseOverComponent != null) mouseOverComponent.OnMouseExit(mouseOverComponent.ToLocal(position));
                mouseOverComponent = hit;
                if (hit != null) hit.OnMouseEnter(hit.ToLocal(position));
            }
            if (dx != 0 || dy != 0)
            {
                if (hit != null) hit.OnMouseMove(hit.ToLocal(position), dx, dy);
                if (pressedComponent != null && pressedComponent != hit)
                    pressedComponent.OnMouseExternalMove(pressedComponent.ToLocal(position), dx, dy);
            }
            if (buttonDown && !lastButtonDown)
            {
                pressedComponent = hit;
                if (hit != null) hit.OnMouseDown(hit.ToLocal(position));
            }
            else if (!buttonDown && lastButtonDown)
            {
                if (hit != null) hit.OnMouseUp(hit.ToLocal(position));
                if (pressedComponent != null && pressedComponent == hit) hit.OnMouseClick(hit.ToLocal(position));
                else if (pressedComponent != null) pressedComponent.OnMouseExternalUp(pressedComponent.ToLocal(position));
                pressedComponent = null;
            }
            lastMousePosition = position;
            lastButtonDown = buttonDown;
        }

        // the deepest visible component under p, the last drawn first
        private Component ComponentAt(Point p)
        {
            FloatRectangle r = ScreenCoordinates;
            if (!Visible || p.X < r.Left || p.Y < r.Top || p.X >= r.Right || p.Y >= r.Bottom) return null;
            for (int i = childs.Count - 1; i >= 0; i--)
            {
                Component hit = childs[i].ComponentAt(p);
                if (hit != null) return hit;
            }
            return this;
        }

        private Point ToLocal(Point p)
        {
            return PointHelper.SubtractPoint(p, ScreenCoordinates.IntPoint);
        }

        protected virtual void OnMouseEnter(Point p)
        {
            mouseOver = true;
        }

        protected virtual void OnMouseExit(Point p)
        {
            mouseOver = false;
        }

        protected virtual void OnMouseClick(Point p)
        {
            if (MouseClick != null) MouseClick(p);
        }

        protected virtual void OnMouseDown(Point p)
        {
            if (MouseDown != null) MouseDown(p);
        }

        protected virtual void OnMouseUp(Point p)
        {
            if (MouseUp != null) MouseUp(p);
        }

        protected virtual void OnMouseExternalUp(Point p)
        {
            if (MouseExternalUp != null) MouseExternalUp(p);
        }

        protected virtual void OnMouseMove(Point p, float x, float y)
        {
            if (MouseMove != null) MouseMove(p, x, y);
        }

        protected virtual void OnMouseExternalMove(Point p, float x, float y)
        {
            if (MouseExternalMove != null) MouseExternalMove(p, x, y);
        }
    }
}
