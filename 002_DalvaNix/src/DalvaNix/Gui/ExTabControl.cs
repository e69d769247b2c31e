/*
 * Frames a TabControl's client container with a textured border three units wide on every side,
 * cut as four edge strips from one texture sheet; all other behavior comes from TabControl.
 */
using System;

using DalvaNix.Gui.Reflection;
using DalvaNix.Game;
using DalvaNix.Graphic;

using DalvaNix.External;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A TabControl with a special texturing
	/// </summary>
	/// <Status>Beta</Status>
	[Obsolete ("Obsolete class. Good texturing now already included in standard TabControl.")]
	public class ExTabControl : TabControl
	{
		private FloatRectangle gui1Left = new FloatRectangle (20, 147, 23, 689);
		private FloatRectangle gui1Top = new FloatRectangle (20, 147, 726, 149);
		private FloatRectangle gui1Right = new FloatRectangle (722, 147, 726, 689);
		private FloatRectangle gui1Bottom = new FloatRectangle (20, 686, 726, 689);
		private FloatRectangle clientRect = FloatRectangle.CreateRelativeRect (23, 151, 23 + 676, 151 + 384);

      	/// <summary>Creates a new instance of ExTabControl</summary>
		public ExTabControl (Component parent, int left, int top, int right, int bottom) : base (parent, left, top, right, bottom)
		{
			Texture texture = new Texture (Functions.DecodeString ("YgB1AHQAdABvAG4AcwA="));
			clientContainer.Border.BorderType = DalvaNix.Gui.Border.BorderTypeEnum.Border;
			Border border = clientContainer.Border;
			// Each TextureData gets the same rectangle in all three slots, so an edge looks the
			// same in whichever state the border is drawn.
			border.LeftTexture = new TextureData (texture, gui1Left, gui1Left, gui1Left);
			border.TopTexture = new TextureData (texture, gui1Top, gui1Top, gui1Top);
			border.RightTexture = new TextureData (texture, gui1Right, gui1Right, gui1Right);
			border.BottomTexture = new TextureData (texture, gui1Bottom, gui1Bottom, gui1Bottom);
			// The left strip spans x 20 to 23, three units wide, which matches the width of 3 set
			// here.
			border.Left = 3;
			border.Top = 3;
			border.Right = 3;
			border.Bottom = 3;
		}
		/// <summary>Creates a new instance of ExTabControl</summary>
		public ExTabControl (Component parent) : this (parent, 0, 0, 500, 500)
		{
		}
	}
}
