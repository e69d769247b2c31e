namespace DalvaNix.Graphic.Primitives
{
    /// <summary>
    /// Shares only Render with IPrimitive3D and is not related to it by inheritance.
    /// </summary>
    public interface IPrimitive2D
    {
        /// <summary>
        /// Render the primitive.
        /// </summary>
        void Render();
    }
}
