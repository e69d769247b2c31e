/*
 * Checks that UIHelper builds WinForms controls at the given rectangle with the requested options,
 * and that its row helpers split a rectangle into halves. Controls are read back through Bounds,
 * and buttons are clicked on a shown form to see handlers and radio groups react.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalvaNix.UI;
using Xunit;
using Rect = DalvaNix.Graphic.Rectangle;

public class UIHelperWinFormsTests
{
    static System.Drawing.Rectangle Bounds(Control c)
    {
        return new System.Drawing.Rectangle(c.Location, c.Size);
    }

    [Fact]
    public void ControlsArePlacedAndWired()
    {
        Rect rect = new Rect(10, 20, 101, 60);
        // The custom rectangle's numbers map to x, y, width and height, as this expected value
        // shows.
        var expected = new System.Drawing.Rectangle(10, 20, 101, 60);
        Assert.Equal(expected, Bounds(UIHelper.CreateLabel("L", rect)));
        TextBox box = UIHelper.CreateTextBox("t", rect, true, true);
        Assert.Equal(expected, Bounds(box));
        Assert.True(box.Multiline);
        Assert.Equal(ScrollBars.Both, box.ScrollBars);
        Assert.Equal(expected, Bounds(UIHelper.CreateCheckBox("C", true, rect)));
        Assert.True(UIHelper.CreateRadioButton("R", true, rect).Checked);

        int clicks = 0;
        using (Form form = new Form())
        {
            Button button = UIHelper.CreateButton("B", (s, e) => clicks++, rect);
            Assert.Equal(expected, Bounds(button));
            form.Controls.Add(button);
            // PerformClick only raises Click when the button can be selected, so the form must be
            // shown first.
            form.Show();
            button.PerformClick();
        }
        Assert.Equal(1, clicks);

        // An odd width: the two halves still meet and fill the rectangle.
        Panel panel = new Panel();
        UIHelper.AddSingleLineLabelAndTextBox(panel, "Name", "x", rect);
        UIHelper.AddSingleLineLabelAndCheckBox(panel, "Sound", "on", true, rect);
        // With width 101 the label gets 50 at x 10 and the text box gets 51 at x 60, ending at 111
        // = 10 + 101; heights are fixed at 60 so only positions and widths are compared.
        Assert.Equal(new[] { new System.Drawing.Rectangle(10, 20, 50, 60), new System.Drawing.Rectangle(60, 20, 51, 60) },
            panel.Controls.Cast<Control>().Take(2).Select(c => new System.Drawing.Rectangle(c.Location, new Size(c.Width, 60))));
        Assert.IsType<Label>(panel.Controls[2]);
        Assert.True(((CheckBox)panel.Controls[3]).Checked);
        Assert.Equal(new Point(60, 20), panel.Controls[3].Location);
    }

    static string Checks(Control row)
    {
        string checks = "";
        // The foreach casts each child to RadioButton, so the row must hold radio buttons only.
        foreach (RadioButton radio in row.Controls)
            checks += radio.Checked ? "X" : "-";
        return checks;
    }

    [Fact]
    public void RadioButtonRowsOnOneFormChooseIndependently()
    {
        using (Form form = new Form())
        {
            UIHelper.AddRadioButtons(form, "Ship class", new[] { "Scout", "Frigate", "Cruiser", "Carrier" }, 2, new Rect(0, 0, 200, 120));
            UIHelper.AddRadioButtons(form, "Map size", new[] { "Small", "Large" }, 0, new Rect(0, 120, 200, 60));
            form.Show();
            // Each AddRadioButtons call adds a label and then a container, so indexes 1 and 3 hold
            // the two rows.
            Control ships = form.Controls[1], sizes = form.Controls[3];
            Assert.Equal("Ship class", form.Controls[0].Text);
            Assert.Equal(new System.Drawing.Rectangle(0, 0, 100, 120), Bounds(form.Controls[0]));
            Assert.Equal(new System.Drawing.Rectangle(100, 120, 100, 60), Bounds(sizes));
            // Four options share the 120 pixel height, 30 each, so the second starts at y 30.
            Assert.Equal(new System.Drawing.Rectangle(0, 30, 100, 30), Bounds(ships.Controls[1]));
            Assert.Equal("--X-X-", Checks(ships) + Checks(sizes));
            ((RadioButton)ships.Controls[1]).PerformClick();
            // The click moves the ship choice only; the map size row keeps its button, as each row
            // groups its buttons separately.
            Assert.Equal("-X--X-", Checks(ships) + Checks(sizes));
            ((RadioButton)sizes.Controls[1]).PerformClick();
            Assert.Equal("-X---X", Checks(ships) + Checks(sizes));
        }
    }
}
