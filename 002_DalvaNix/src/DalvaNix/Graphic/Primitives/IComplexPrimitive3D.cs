namespace DalvaNix.Graphic.Primitives
{
    /// <summary>
    /// Unlike IPrimitive3D, this exposes the Material used when rendering.
    /// </summary>
    public interface IComplexPrimitive3D
    {
        Material Material { get; }

        /// <summary>
        /// Render the primitive.
        /// </summary>
        void Render();
    }
}
