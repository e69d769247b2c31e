/*
 * Builds Windows Forms controls placed by a DalvaNix.Graphic.Rectangle. Its location and size are
 * cast to the Point and Size the controls take. The Add methods lay out a row for the parent
 * control: they split one rectangle with GetPercentRect, passing fractions 0 to 0.5 across for the
 * label and 0.5 to 1 for the input, then add both to the parent's Controls collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalvaNix.UI {
	public class UIHelper {

		public static Label CreateLabel(string text, DalvaNix.Graphic.Rectangle rect) {
			Label label = new Label();
			label.Text = text;
			label.Location = (Point)rect.Location;
			label.Size = (Size)rect.Size;
			return label;
		}

		/// <summary>
		/// Location and size stay at the control defaults, so the caller must place this label
		/// itself.
		/// </summary>
		public static Label CreateLabel(string text) {
			Label label = new Label();
			label.Text = text;
			return label;
		}

		public static TextBox CreateTextBox(string initialText, DalvaNix.Graphic.Rectangle rect, bool multiline, bool scrollbars) {
			TextBox textBox = new TextBox();
			textBox.Text = initialText;
			textBox.Location = (Point)rect.Location;
			textBox.Size = (Size)rect.Size;
			textBox.Multiline = multiline;
			// One flag chooses between both scrollbars and none; a Windows Forms text box only
			// shows scrollbars when Multiline is also true.
			textBox.ScrollBars = scrollbars ? ScrollBars.Both : ScrollBars.None;
			return textBox;
		}

		/// <summary>
		/// Gives a single-line box with no scrollbars.
		/// </summary>
		public static TextBox CreateTextBox(string initialText, DalvaNix.Graphic.Rectangle rect) {
			return CreateTextBox(initialText, rect, false, false);
		}

		public static CheckBox CreateCheckBox(string text, bool initiallyChecked, DalvaNix.Graphic.Rectangle rect) {
			CheckBox checkBox = new CheckBox();
			checkBox.Text = text;
			checkBox.Checked = initiallyChecked;
			checkBox.Location = (Point)rect.Location;
			checkBox.Size = (Size)rect.Size;
			return checkBox;
		}

		public static RadioButton CreateRadioButton(string text, bool selected, DalvaNix.Graphic.Rectangle rect) {
			RadioButton radioButton = new RadioButton();
			radioButton.Text = text;
			radioButton.Checked = selected;
			radioButton.Location = (Point)rect.Location;
			radioButton.Size = (Size)rect.Size;
			return radioButton;
		}

		public static Button CreateButton(string text, EventHandler target, DalvaNix.Graphic.Rectangle rect) {
			Button button = new Button();
			button.Text = text;
			// The handler is attached before the button is returned, so every click on it runs
			// target.
			button.Click += target;
			button.Location = (Point)rect.Location;
			button.Size = (Size)rect.Size;
			return button;
		}

		public static void AddSingleLineLabelAndTextBox(Control controlWhereToAdd, string labelText, string initialText, DalvaNix.Graphic.Rectangle rect) {
			controlWhereToAdd.Controls.Add(CreateLabel(labelText, rect.GetPercentRect(0f, 0f, 0.5f, 1f)));
			controlWhereToAdd.Controls.Add(CreateTextBox(initialText, rect.GetPercentRect(0.5f, 0f, 1f, 1f)));
		}

		public static void AddSingleLineLabelAndCheckBox(Control controlWhereToAdd, string labelText, string text, bool initiallyChecked, DalvaNix.Graphic.Rectangle rect) {
			controlWhereToAdd.Controls.Add(CreateLabel(labelText, rect.GetPercentRect(0f, 0f, 0.5f, 1f)));
			controlWhereToAdd.Controls.Add(CreateCheckBox(text, initiallyChecked, rect.GetPercentRect(0.5f, 0f, 1f, 1f)));
		}

		/// <summary>
		/// A selected index outside 0 to Length-1 leaves every option unchecked.
		/// </summary>
		public static void AddRadioButtons(Control controlWhereToAdd, string labelText, string[] optionNames, int initiallySelectedNum, DalvaNix.Graphic.Rectangle rect) {
			controlWhereToAdd.Controls.Add(CreateLabel(labelText, rect.GetPercentRect(0f, 0f, 0.5f, 1f)));
			DalvaNix.Graphic.Rectangle right = rect.GetPercentRect(0.5f, 0f, 1f, 1f);
			// The buttons sit in their own Panel, so Windows Forms makes them exclusive only among
			// themselves and not with other radio buttons on the parent.
			Panel panel = new Panel();
			panel.Location = (Point)right.Location;
			panel.Size = (Size)right.Size;
			controlWhereToAdd.Controls.Add(panel);
			// Child coordinates are relative to the panel, so the bands are cut from a rectangle
			// at 0,0; with three options, option 1 gets the height fractions 1/3 to 2/3.
			for (int i = 0; i < optionNames.Length; i++)
				panel.Controls.Add(CreateRadioButton(optionNames[i], i == initiallySelectedNum,
					new DalvaNix.Graphic.Rectangle(0, 0, right.Width, right.Height).GetPercentRect(0f, i / (float)optionNames.Length, 1f, (i + 1) / (float)optionNames.Length)));
		}
	}
}
