using System;
using DalvaNix.Gui.Reflection;

using DalvaNix.Game;
using DalvaNix.Graphic;

using DalvaNix.External;

namespace DalvaNix.Gui
{
	/// <summary>
	/// A special TabPage class required by ExTabControl
	/// </summary>
	/// <Status>Beta</Status>
	[Obsolete ("Obsolete class. Good texturing now already included in standard TabPage.")]
	public class ExTabPage : TabPage
	{
		#region Gui Rectangles
		/// <summary>The gfx part for the not selected client rect</summary>
		static readonly FloatRectangle notSelectedClientColor = new FloatRectangle (416, 870, 521, 903);
		/// <summary>The gfx part for the not selected client rect</summary>
		static readonly FloatRectangle notSelectedClientBorder = new FloatRectangle (416, 905, 521, 937);
		/// <summary>The gfx part for the not selected left rect</summary>
		static readonly FloatRectangle notSelectedLeftBorder = new FloatRectangle (416, 870, 416 + 10, 903);
		/// <summary>The gfx part for the not selected color</summary>
		static readonly FloatRectangle notSelectedColor = new FloatRectangle (416 + 11, 870, 416 + 11 + 84, 903);
		/// <summary>The gfx part for the not selected right rect</summary>
		static readonly FloatRectangle notSelectedRightBorder = new FloatRectangle (416 + 11 + 85, 870, 521, 903);
		/// <summary>The gfx part for the selected left rect</summary>
		static readonly FloatRectangle selectedLeftBorder = new FloatRectangle (416, 870 + 35, 416 + 10, 937);
		/// <summary>The gfx part for the selected color</summary>
		static readonly FloatRectangle selectedColor = new FloatRectangle (416 + 11, 870 + 35, 416 + 11 + 84, 937);
		/// <summary>The gfx part for the selected right rect</summary>
		static readonly FloatRectangle selectedRightBorder = new FloatRectangle (416 + 11 + 85, 870 + 35, 521, 937);
		#endregion

		/// <summary>Creates a new instance of an ExTabPage</summary>
		public ExTabPage (TabControl parent, TabPage.RenderComponent renderCode) : base (parent, renderCode)
		{
			Texture texture = new Texture (Functions.DecodeString ("YgB1AHQAdABvAG4AcwA="));
			BackgroundTexture = null;
			Border border = tabButton.Border;
			border.Left = notSelectedLeftBorder.Width;
			border.LeftTexture = new TextureData (texture, notSelectedLeftBorder, selectedLeftBorder, selectedLeftBorder);
			border.Right = notSelectedRightBorder.Width;
			border.RightTexture = new TextureData (texture, notSelectedRightBorder, selectedRightBorder, selectedRightBorder);
			tabButton.BackgroundTexture = texture;
			tabButton.NormalSourceRectangle = notSelectedColor;
			tabButton.MouseOverSourceRectangle = tabButton.PressedSourceRectangle = selectedColor;
			tabButton.CopyDraw = CopyDrawEnum.CopyX;
		}
		public ExTabPage (TabControl parent) : this (parent, null)
		{
		}
	}
}
