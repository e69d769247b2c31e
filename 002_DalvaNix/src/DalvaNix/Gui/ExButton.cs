/*
 * A Button variant that swaps its background to a texture sheet and recolors its label as the
 * mouse enters, presses, releases and leaves. Every constructor first runs the matching Button
 * constructor and then calls Init, so the texture and source rectangles set there replace whatever
 * the base applied. The mouse overrides call the base handler first and only then set TextColor,
 * so the base's state handling runs before the color changes.
 */
using DalvaNix.Gui.Reflection;
using DalvaNix.Game;
using DalvaNix.Helpers;
using DalvaNix.Graphic;

using DalvaNix.External;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A button with a special texturing
	/// </summary>
	public class ExButton : Button
	{
		#region Texture Values
		/// <summary>
		/// The three sprite rows are stacked on the sheet: each rectangle is the previous one moved
		/// 50 units down, with tops at 1, 51 and 101.
		/// </summary>
		private readonly FloatRectangle notPressedRectangle = new FloatRectangle (2, 1, 252, 49);
		private readonly FloatRectangle selectedNotPressedRectangle = new FloatRectangle (2, 1 + 50, 252, 49 + 50);
		private readonly FloatRectangle selectedPressedRectangle = new FloatRectangle (2, 1 + 100, 252, 49 + 100);
		#endregion
		#region Colors
		private readonly DalvaNix.Graphic.Color normalTextColor = Color.White;
		private readonly DalvaNix.Graphic.Color mouseOverTextColor = Color.Blue;
		private readonly DalvaNix.Graphic.Color mouseDownTextColor = Color.LightBlue;
		#endregion

		/// <summary>A button with a special texturing</summary>
		public ExButton (DalvaNix.Gui.Component parent, string buttonText, int left, int top, int right, int bottom) : base (parent, buttonText, left, top, right, bottom)
		{
			Init ();
		}
		/// <summary>A button with a special texturing</summary>
		public ExButton (DalvaNix.Gui.Component parent, string buttonText) : base (parent, buttonText)
		{
			Init ();
		}
		/// <summary>A button with a special texturing</summary>
		public ExButton (DalvaNix.Gui.Component parent, string buttonText, int width, int height) : base (parent, buttonText, width, height)
		{
			Init ();
		}
		/// <summary>A button with a special texturing</summary>
		public ExButton (DalvaNix.Gui.Component parent) : base (parent)
		{
			Init ();
		}
		/// <summary>A button with a special texturing</summary>
		public ExButton ()
		{
			Init ();
		}
		/// <summary>Set colors and gui texture values</summary>
		private void Init ()
		{
			BackgroundTexture = new DalvaNix.Graphic.Texture (Functions.DecodeString ("QgB1AHQAdABvAG4AcwA="));
			NormalSourceRectangle = notPressedRectangle;
			MouseOverSourceRectangle = selectedNotPressedRectangle;
			PressedSourceRectangle = selectedPressedRectangle;
			// A disabled button reuses the idle rectangle, so it shows the same graphic as a
			// button that is not hovered or pressed.
			GrayedOutSourceRectangle = notPressedRectangle;
		}
		protected override void OnMouseEnter (Point p)
		{
			base.OnMouseEnter (p);
			TextColor = mouseOverTextColor;
		}
		protected override void OnMouseExit (Point p)
		{
			base.OnMouseExit (p);
			TextColor = normalTextColor;
		}
		protected override void OnMouseDown (Point p)
		{
			base.OnMouseDown (p);
			TextColor = mouseDownTextColor;
		}
		protected override void OnMouseUp (Point p)
		{
			base.OnMouseUp (p);
			// Releasing the button returns the label to the hover color, not the normal one;
			// OnMouseExit sets it back to white when the pointer leaves.
			TextColor = mouseOverTextColor;
		}
	}
}
