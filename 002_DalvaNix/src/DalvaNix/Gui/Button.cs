/*
 * Tracks whether the button is held. A mouse down on it sets pressed, and either mouse-up handler
 * clears it. StateIndex reads the flag to pick the pressed look. The constructors chain to the
 * full one, defaulting to no parent, empty text and left 0, top 0, right 100, bottom 20.
 */
namespace DalvaNix.Gui
{
    using DalvaNix.Graphic;

    /// <summary>
    /// A component that is pressed from a mouse down on it until the button is released, and is
    /// drawn with its pressed source rectangle meanwhile.
    /// </summary>
    public class Button : Component
    {
        protected bool pressed;

        public Button()
            : this(null)
        {
        }

        public Button(Component parent)
            : this(parent, "")
        {
        }

        public Button(Component parent, string text)
            : this(parent, text, 100, 20)
        {
        }

        public Button(Component parent, string text, int width, int height)
            : this(parent, text, 0, 0, width, height)
        {
        }

        public Button(Component parent, string text, int left, int top, int right, int bottom)
            : base(parent, text, left, top, right, bottom)
        {
        }

        protected override int StateIndex
        {
            // A grayed-out button falls back to the base state even while pressed.
            get { return pressed && !GrayedOut ? TextureData.IndexMousePressed : base.StateIndex; }
        }

        protected override void OnMouseDown(Point p)
        {
            // The base handler runs before the flag changes, so it still sees the old state.
            base.OnMouseDown(p);
            pressed = true;
        }

        protected override void OnMouseUp(Point p)
        {
            base.OnMouseUp(p);
            pressed = false;
        }

        protected override void OnMouseExternalUp(Point p)
        {
            base.OnMouseExternalUp(p);
            // Clearing the flag on this release as well keeps the button from staying drawn
            // pressed.
            pressed = false;
        }
    }
}
