using System;

using DalvaNix.Graphic;
using DalvaNix.Helpers;
using DalvaNix.Game;
using DalvaNix.Gui.Reflection;

namespace DalvaNix.Gui
{
	/// <summary>
	/// Input field class
	/// </summary>
	public class EditField : AutosizeComponent
	{
		public static readonly FloatRectangle EditFieldWholeGfxRect = new FloatRectangle(0f, 0f, 127f, 19f);
		/// <summary>The part of the gfx used for drawing an edit field</summary>
		public static readonly FloatRectangle EditFieldGfxRect = new FloatRectangle(6f, 0f, 127f - 6f, 19f);
		/// <summary>The cursor position, kept while the field is not edited</summary>
		int savedCursorPosition;
		/// <summary>The selection position, kept while the field is not edited</summary>
		int savedSelectionPosition;
		/// <summary>Is the edit field editable?</summary>
		protected bool editable = true;

		/// <summary>Creates a new instance of EditField</summary>
		/// <Param name="parent">The parent of this component</Param>
		/// <Param name="text">Text for the new edit field</Param>
		/// <Param name="left">Relative x position inside the parent component</Param>
		/// <Param name="top">Relative y position inside the parent component</Param>
		/// <Param name="right">Right border</Param>
		/// <Param name="bottom">Bottom border</Param>
		public EditField (Component parent, string text, int left, int top, int right, int bottom) : base (parent, text, left, top, right, bottom)
		{
			IsFocusable = true;
			BackgroundTexture = guiTexture;
			NormalSourceRectangle = EditFieldGfxRect;
			NoTextDraw = true;
			CopyDraw = CopyDrawEnum.CopyX;
			
			Border.BorderType = DalvaNix.Gui.Border.BorderTypeEnum.Border;
			this.Border.Top = 0;
			this.Border.Bottom = 0;
			this.Border.Left = 6;
			this.Border.Right = 6;
			FloatRectangle rect = new FloatRectangle (0, 0, 4, EditFieldGfxRect.Height);
			this.Border.LeftTexture = new TextureData (BackgroundTexture, rect, rect, rect);
			rect = new FloatRectangle (123, 0, 127, EditFieldGfxRect.Height);
			this.Border.RightTexture = new TextureData (BackgroundTexture, rect, rect, rect);
		}
		/// <summary>Creates a new instance of EditField</summary>
		/// <Param name="parent">The parent of this component</Param>
		/// <Param name="text">Text for the new edit field</Param>
		public EditField (Component parent, string text) : this (parent, text, 0, 0, 100, 100)
		{
			MakeAutoSize ();
		}
      	/// <summary>Selection start</summary>
		public int SelStart
		{
			get {
				return KeyboardHelper.selectionPosition;
			}
			set {
				KeyboardHelper.selectionPosition = DalvaNix.Helpers.MathHelper.Clamp (value, 0, text.Length);
				savedSelectionPosition = KeyboardHelper.selectionPosition;
			}
		}
      	/// <summary>Selection stop</summary>
		public int SelStop
		{
			get {
				return KeyboardHelper.currentInputPosition;
			}
			set {
				KeyboardHelper.currentInputPosition = value;
				savedCursorPosition = value;
			}
		}
      	/// <summary>Length of the selection</summary>
		public int SelLength
		{
			get {
				return Math.Abs (SelStop - SelStart);
			}
		}
		/// <summary>Is this EditField editable</summary>
		[AttribInfo (64, "true")] public bool Editable
		{
			get {
				return editable;
			}
			set {
				if (editable == value)
					return;
				editable = value;
			}
		}
		/// <summary>Overriden Text property</summary>
		/// <Accessible>public</Accessible>
		[AttribInfo (256)] public override string Text
		{
			get {
				return base.Text;
			}
			set {
				base.Text = value;
				if (this.HasFocus && editable) {
					KeyboardHelper.currentInput = text;
					KeyboardHelper.currentInputPosition = text.Length;
					KeyboardHelper.selectionPosition = text.Length;
				}
			}
		}
		protected override void OnMouseClick (DalvaNix.Graphic.Point p)
		{
			base.OnMouseClick (p);
			if (GrayedOut || !editable)
				return;
			
			if (Component.focusedComponent != this) {
				Component.focusedComponent = this;
				StartEdit ();
			}
		}
		/// <summary>Activates an edit session for an edit field</summary>
		private void StartEdit ()
		{
			KeyboardHelper.currentInput = text;
			KeyboardHelper.currentInputPosition = DalvaNix.Helpers.MathHelper.Clamp (savedCursorPosition, 0, text.Length);
			KeyboardHelper.selectionPosition = DalvaNix.Helpers.MathHelper.Clamp (savedSelectionPosition, 0, text.Length);
		}
		/// <summary>Sets current input and start values to the current start and stop values</summary>
		public void SetCurrentEditValues ()
		{
			KeyboardHelper.currentInput = text;
			KeyboardHelper.currentInputPosition = savedCursorPosition;
			KeyboardHelper.selectionPosition = savedSelectionPosition;
		}
		public override void HandleKeyboardInput ()
		{
			text = KeyboardHelper.currentInput;
			savedCursorPosition = KeyboardHelper.currentInputPosition;
			savedSelectionPosition = KeyboardHelper.selectionPosition;
			this.OnChange (this);
		}
		protected override void OnMouseExternalUp (DalvaNix.Graphic.Point p)
		{
			if (this.HasFocus) {	
				Component.focusedComponent = null;
			}
		}
		public override void UpdateEvent ()
		{
			if (Input.HandleKeyboardInput (ref text))
				HandleKeyboardInput ();
			else {
				savedCursorPosition = KeyboardHelper.currentInputPosition;
				savedSelectionPosition = KeyboardHelper.selectionPosition;
			}
		}
		protected override void PostDraw ()
		{
			int halfHeight = ScreenCoordinates.ScaledIntHeight / 2;
			int textTopOffset = halfHeight - BaseGame.UI.GetTextHeight () / 2;
			BaseGame.UI.HandleEditBox (screenCoordinates.ScaledIntLeft + 5, screenCoordinates.ScaledIntTop + textTopOffset, text, KeyboardHelper.currentInputPosition, KeyboardHelper.selectionPosition, (int) this.remainingClientRect.Width, this.HasFocus);
		}
	}
}
