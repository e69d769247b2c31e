namespace DalvaNix.Gui
{
    using DalvaNix.Graphic;
    using DalvaNix.Helpers;

    /// <summary>
    /// The root component the engine puts on screen. Each frame the engine hands it the pointer
    /// (HandleMouse), the keys (HandleKeyboard) and draws it (RootDraw).
    /// </summary>
    public class Window : Component
    {
        public Window(int left, int top, int right, int bottom)
            : base(null, null, left, top, right, bottom)
        {
        }

        /// <summary>
        /// The pointer's screen position and whether the left button is down, once a frame.
        /// </summary>
        public void HandleMouse(Point position, bool leftButtonDown)
        {
            HandleRootMouse(position, leftButtonDown);
        }

        /// <summary>
        /// Once a frame, after the frame's keys reached Input: the focused component takes them
        /// (UpdateEvent); keys nothing took are dropped.
        /// </summary>
        public void HandleKeyboard()
        {
            if (focusedComponent != null) focusedComponent.UpdateEvent();
            Input.Clear();
        }
    }
}
