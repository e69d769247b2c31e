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

        private readonly Component owner;
        private BorderTypeEnum borderType;
        private float left, top, right, bottom;

        /// <summary>The frame of owner: a change of its type or widths lays owner's client area out anew.</summary>
        public Border(Component owner)
        {
            this.owner = owner;
            borderType = BorderTypeEnum.Border;
            LeftTexture = new TextureData();
            TopTexture = new TextureData();
            RightTexture = new TextureData();
            BottomTexture = new TextureData();
        }

        public BorderTypeEnum BorderType { get { return borderType; } set { borderType = value; owner.ReAlign(); } }

        public float Left { get { return left; } set { left = value; owner.ReAlign(); } }
        public float Top { get { return top; } set { top = value; owner.ReAlign(); } }
        public float Right { get { return right; } set { right = value; owner.ReAlign(); } }
        public float Bottom { get { return bottom; } set { bottom = value; owner.ReAlign(); } }

        public TextureData LeftTexture { get; set; }
        public TextureData TopTexture { get; set; }
        public TextureData RightTexture { get; set; }
        public TextureData BottomTexture { get; set; }
    }
}
