namespace DalvaNix.Gui
{
    using DalvaNix.Graphic;

    /// <summary>A mouse event at a point relative to the component's top left corner.</summary>
    public delegate void OnMousePosEvent(Point p);

    /// <summary>A pointer move to p (relative to the component) by x and y pixels.</summary>
    public delegate void OnMouseMoveEvent(Point p, float x, float y);
}
