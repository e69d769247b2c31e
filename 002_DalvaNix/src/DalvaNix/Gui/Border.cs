namespace DalvaNix.Gui
{
    /// <summary>
    /// The frame of a component. With BorderType Border its widths shrink the client area and its four
    /// textures are drawn around it; with None it takes no room and is not drawn.
    /// </summary>
    public class Border
    {
        public enum BorderTypeEnum
        {
            None,
            Border
        }

        public Border()
        {
            BorderType = BorderTypeEnum.Border;
            LeftTexture = new TextureData();
            TopTexture = new TextureData();
            RightTexture = new TextureData();
            BottomTexture = new TextureData();
        }

        public BorderTypeEnum BorderType { get; set; }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public TextureData LeftTexture { get; set; }
        public TextureData TopTexture { get; set; }
        public TextureData RightTexture { get; set; }
        public TextureData BottomTexture { get; set; }
    }
}
