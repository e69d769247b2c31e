namespace DalvaNix.OpenGL
{
    /// <summary>
    /// What the graphics card can do beyond plain OpenGL.
    /// </summary>
    public static class GLEx
    {
        /// <summary>
        /// Set for a card limited to shader model 2.0: the water vertex shader is then the shorter SM20 one.
        /// </summary>
        public static bool onlyUseSM20;
    }
}
