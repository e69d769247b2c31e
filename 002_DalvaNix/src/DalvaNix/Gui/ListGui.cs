namespace DalvaNix.Gui
{
    using DalvaNix.Game;
    using DalvaNix.Graphic;

    /// <summary>
    /// The items one text line each, from the top; a click on a line chooses its item.
    /// </summary>
    public class ListGui<T> : ListGuiBase<T> where T : class
    {
        public ListGui(Component parent)
            : base(parent)
        {
        }

        protected override void OnMouseClick(Point p)
        {
            base.OnMouseClick(p);
            int index = p.Y / BaseGame.UI.GetTextHeight();
            if (index < Model.Count) SelectedItem = Model[index];
        }

        protected override void PostDraw()
        {
            for (int i = 0; i < Model.Count; i++)
                BaseGame.UI.WriteText(ScreenCoordinates.ScaledIntLeft, ScreenCoordinates.ScaledIntTop + i * BaseGame.UI.GetTextHeight(),
                    Model[i].ToString(), TextColor);
        }
    }
}
