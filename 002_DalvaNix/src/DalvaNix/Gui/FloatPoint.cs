using DalvaNix.Graphic;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A point with float values
	/// </summary>
	public struct FloatPoint
	{
		#region Private Variables
		private float fPointX;
		private float fPointY;
		#endregion Private Variables

		/// <summary>Create a new point</summary>
		public FloatPoint (float setX, float setY)
		{
			fPointX = setX;
			fPointY = setY;
		}

		#region Public Properties
		/// <summary>Gets or sets the x coordinate for this point</summary>
		public float X {
			get {return fPointX;}
			set {fPointX = value;}
		}

		/// <summary>Gets or sets the y coordinate for this point</summary>
		public float Y {
			get {return fPointY;}
			set {fPointY = value;}
		}
		#endregion Public Properties		
		#region Operator Overloadings
		/// <summary>Add one point to another</summary>
		public static DalvaNix.Gui.FloatPoint operator +(DalvaNix.Gui.FloatPoint point1, DalvaNix.Gui.FloatPoint point2)
		{
			return (new DalvaNix.Gui.FloatPoint (point1.X + point2.X, point1.Y + point2.Y));
		}
		/// <summary>Subtract one point from another</summary>
		public static DalvaNix.Gui.FloatPoint operator -(DalvaNix.Gui.FloatPoint point1, DalvaNix.Gui.FloatPoint point2)
		{
			return (new DalvaNix.Gui.FloatPoint (point1.X - point2.X, point1.Y - point2.Y));
		}
		/// <summary>Add a point to a rectangle</summary>
		public static DalvaNix.Gui.FloatPoint operator +(DalvaNix.Gui.FloatPoint point, DalvaNix.Gui.FloatRectangle rect)
		{
			return (new DalvaNix.Gui.FloatPoint (point.X + rect.Left, point.Y + rect.Top));
		}
		/// <summary>Subtract a rectangle from a point</summary>
		public static DalvaNix.Gui.FloatPoint operator -(DalvaNix.Gui.FloatPoint point, DalvaNix.Gui.FloatRectangle rect)
		{
			return (new DalvaNix.Gui.FloatPoint (point.X - rect.Left, point.Y - rect.Top));
		}
		#endregion
		/// <summary>Overwritten GetHashCode</summary>
		public override int GetHashCode ()
		{
			return (int)(X * 1 + Y * 4);
		}
		/// <summary>Overwritten Equals</summary>
		public override bool Equals (object obj)
		{
			if (!(obj is FloatPoint))
				return false;
			FloatPoint point = (FloatPoint)obj;
			return (X == point.X && Y == point.Y);
		}
	}
}
