using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using DalvaNix.Gui.Reflection;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A Data model for a list
	/// </summary>
	/// <remarks>
	/// <para>This is a standard implementation that sub classes can be build upon.</para>
	/// </remarks>
	public class DefaultListModel<T> : ListModel<T> where T : class
	{
		/// <summary>List of elements</summary>
		List<T> list = new List<T> ();
		/// <summary>Event istance for the OnChanged event 
		/// <see cref="OnChange" /></summary>
		private EventClass.ChangeEvent onChanged;

      	/// <summary>Creates a new instance of ListModel</summary>
      	public DefaultListModel ()
      	{}
	
		/// <summary>An event that is triggered if the data in the model changes</summary>
		public event EventClass.ChangeEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onChanged -= value;
			}
		}

		/// <summary>Index a list element of this list</summary>
		[AttribInfo(1024, AttribInfo.UsingDirectives.Add)]
		public T this [int index]{
			get {return list[index];}
			set {
				if (list[index] == value)
					return;
				list[index] = value;
				
				if (onChanged != null)
					onChanged (this);
			}
		}
      	/// <summary>Length of the list</summary>
		public int Count
		{
			get {return list.Count;}
		}
		/// <summary>Adds an element at the end of the list</summary>
		public void Add (T type)
		{
			list.Add (type);
			if (onChanged != null)
				onChanged (this);
		}
		/// <summary>Removes an element from the list</summary>
		public void Remove (T type)
		{
			if (list.Remove (type) && onChanged != null)
				onChanged (this);
		}
		/// <summary>Clears the whole list</summary>
		public void Clear ()
		{
			list.Clear ();
			if (onChanged != null)
				onChanged (this);
		}
	}
}
