namespace DalvaNix.Graphic.Primitives
{
    /// <summary>
    /// The minimal 3D render contract. IComplexPrimitive3D adds a Material but does not inherit
    /// this.
    /// </summary>
    public interface IPrimitive3D
    {
        /// <summary>
        /// Render the primitive to the 3D scene.
        /// </summary>
        void Render();
    }
}
