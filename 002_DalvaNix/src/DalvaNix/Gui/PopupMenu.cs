namespace DalvaNix.Gui
{
    /// <summary>
    /// Named by the list and menu events of EventClass.
    /// </summary>
    public class PopupMenu
    {
    }
}
