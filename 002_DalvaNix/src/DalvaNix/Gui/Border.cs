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

        public BorderTypeEnum BorderType { get; set; } = BorderTypeEnum.Border;

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public TextureData LeftTexture { get; set; } = new TextureData();
        public TextureData TopTexture { get; set; } = new TextureData();
        public TextureData RightTexture { get; set; } = new TextureData();
        public TextureData BottomTexture { get; set; } = new TextureData();
    }
}
