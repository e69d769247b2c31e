using System;

namespace DalvaNix.Gui
{
	/// <summary>
	/// An event struct;
	/// </summary>
	public struct EventClass
	{
		#region Delegate Definitions
	    /// <summary>A generic event provided for convenience</summary>
	    public delegate void GenericEvent (object sender);
    	/// <summary>A change event provided for convenience</summary>
    	public delegate void ChangeEvent (object sender);
   		/// <summary>An event with a modeler argument</summary>
    	public delegate void ModelerEvent (DefaultListModel<ListItem> sender);
    	/// <summary>An event with a modeler argument</summary>
    	public delegate void ListEvent (ListModel<Component> sender);
    	/// <summary>An event for fast list exchange</summary>
    	public delegate void ObjectModelerEvent (DefaultListModel<ListItem> sender);
    	/// <summary>An event for menus</summary>
    	public delegate void PopupMenuEvent (PopupMenu menu, MenuItem item);
    	/// <summary>An event for menus</summary>
    	public delegate void MenuEvent (MenuItem item);
    	/// <summary>An event for menus</summary>
    	public delegate void MenuDropEvent (MenuItem sender, MenuItem item);
    	/// <summary>An event for menus</summary>
    	public delegate void CloseEvent (Component sender);
		#endregion
	}
}
