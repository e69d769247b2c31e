using System.Runtime.CompilerServices;

using DalvaNix.Gui.Reflection;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A data model for a range of integers.
	/// </summary>
	/// <remarks>
	/// <para>This model describes a range from a minimum value to a maximum value. The current value can
	/// be modified using the <see cref="Value" /> property. If you try to set a value that is smaller
	/// than the minimum value, it will be set to the minimum value. If you try to set a value that is
	/// higher than the maximum value, then it will be set to this maximum value.</para>
	/// <para>The size of the scrollBar represents the extent.</para>
	/// </remarks>
	/// <seealso cref="ScrollBar" />
	public class DefaultBoundedRangeModel : BoundedRangeModel
	{
		#region Private Vars
		/// <summary>The minimum value of the range</summary>
		private int minimum;
		/// <summary>The maximum value of the range</summary>
		private int maximum;
		/// <summary>The current value of the range</summary>
		private int currentValue;
		/// <summary>The Extent (Size of the scollbar on a scrollbar)</summary>
		private int extent = 0;
		/// <summary>Is the extent allowed to be changed?</summary>
		private bool allowExtent = true;		
		#endregion Private Vars
		#region Constructors and Destructor		
		/// <summary>Creates a new instance of DefaultBoundedRangeModel</summary>
		public DefaultBoundedRangeModel ()
		{
			minimum = 0;
			maximum = 10;
			currentValue = 0;
		}
		
		/// <summary>Creates a new instances of DefaultBoundedRangeModel</summary>
		/// <param name="min">The lower bounding of the range</param>
		/// <param name="max">The upper bound for this range</param>
		public DefaultBoundedRangeModel (int min, int max)
		{
			currentValue = 0;
			minimum = min;
			maximum = max;
		}
		
		/// <summary>Creates a new instances of DefaultBoundedRangeModel</summary>
		/// <param name="value">Initial value of the range</param>
		/// <param name="min">Minimum value for this range</param>
		/// <param name="max">Maximum value for this range</param>
		public DefaultBoundedRangeModel (int value, int min, int max)
		{
			currentValue = value;
			minimum = min;
			maximum = max;
		}
		#endregion Constructors and Destructor
		#region Events		
		/// <summary>A changed event</summary>
		public event EventClass.ChangeEvent ChangedValue;
		/// <summary>A changed event</summary>
		public event EventClass.ChangeEvent ChangedExtent;
		/// <summary>A changed event</summary>
		public event EventClass.ChangeEvent ChangedBoundings;
		#endregion Events
		#region Public Properties		
		
		/// <summary>Upper bound of this range</summary>
		[AttribInfo(4096)]
		public int Maximum {
			get { return maximum; }
			set {
				if (maximum == value)
					return;
				maximum = value;
				
				if (maximum < minimum)
					minimum = maximum - 1;
				if (ChangedBoundings != null)
					ChangedBoundings (this);
			}
		}
		
		/// <summary>Lower bound of this range</summary>
		[AttribInfo(4096)]
		public int Minimum {
			get { return minimum;}
			set {
				if  (minimum == value)
					return;
				minimum = value;
				
				if (minimum > maximum)
					maximum = minimum + 1;
				if (ChangedBoundings != null)
					ChangedBoundings (this);
			}
		}
		
		/// <summary>The current value of this range</summary>
		[AttribInfo(4096)]
		public int Value {
			get { return currentValue; }
			set
			{
				int prevValue = currentValue;
				currentValue = value;
				if (currentValue < minimum)
					currentValue = minimum;
				else if (currentValue > maximum)
					currentValue = maximum;
				if (prevValue != currentValue && ChangedValue != null)
					ChangedValue (this);
			}
		}
		
		/// <summary>The Size of a scroll bar when this bounded range model is the model data basis of a scrollbar</summary>
		public int Extent {
			get { return extent; }
			set
			{
				if ((extent == value) || ((allowExtent == false)))
					return;
				extent = value;
				if (ChangedExtent != null)
					ChangedExtent (this);
			}
		}
		
		/// <summary>A property that regulates the ability to change the extent</summary>
		/// <remarks>
		/// <para>If this value is false, the Extent cannot be changed. Changing this value resets the Extent to 0.</para>
		/// </remarks>
		[AttribInfo(4096)]
		public bool AllowExtent {
			get { return allowExtent; }
			set
			{
				if (allowExtent == value)
					return;
				allowExtent = value;
				
				// Reset Extend
				extent = 0;
			}
		}
		#endregion Public Properties
		#region Methods		
		/// <summary>Sets the bounded range properties to a set of given values</summary>
		/// <param name="min">New lower bound</param>
		/// <param name="max">New upper bound</param>
		/// <param name="value">New value</param>
		public void SetRangeProperties (int min, int max, int value)
		{
			minimum = min;
			maximum = max;
			if (ChangedBoundings != null)
				ChangedBoundings (this);
			Value = value;
		}
		
		/// <summary>Changes the current position in the bounded range by a given amount</summary>
		/// <param name="change">Increment by which the value will be changed</param>
		public void ChangeRelativeCurrentPosition(int change)
		{
			Value += change;
			
			if (ChangedValue != null)
				ChangedValue (this);
		}
		#endregion Methods
	}
}
