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
			Texture guiTexture = new Texture (Functions.DecodeString ("YgB1AHQAdABvAG4AcwA="));
			clientContainer.Border.BorderType = DalvaNix.Gui.Border.BorderTypeEnum.Border;
			Border eb = clientContainer.Border;
			eb.LeftTexture = new TextureData (guiTexture, gui1Left, gui1Left, gui1Left);
			eb.TopTexture = new TextureData (guiTexture, gui1Top, gui1Top, gui1Top);
			eb.RightTexture = new TextureData (guiTexture, gui1Right, gui1Right, gui1Right);
			eb.BottomTexture = new TextureData (guiTexture, gui1Bottom, gui1Bottom, gui1Bottom);
			eb.Left = 3;
			eb.Top = 3;
			eb.Right = 3;
			eb.Bottom = 3;
		}
		/// <summary>Creates a new instance of ExTabControl</summary>
		public ExTabControl (Component parent) : this (parent, 0, 0, 500, 500)
		{
		}
	}
}
