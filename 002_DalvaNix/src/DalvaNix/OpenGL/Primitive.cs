namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Enumeration of OpenGL primitives. Not all primitives are guaranteed to be supported.
    /// For information on individual classes, refer to OpenGL documentation.
    /// </summary>
    public enum Primitive
    {
        /// <summary>
        /// Points.
        /// </summary>
        Points = 0x0000,

        /// <summary>
        /// Lines, break between calls to glBegin/glEnd.
        /// </summary>
        Lines = 0x0001,

        /// <summary>
        /// Polygon, only one call to glBegin/glEnd.
        /// </summary>
        Polygon = 0x0009,

        /// <summary>
        /// Triangles, cannot consist of more than 3 points.
        /// </summary>
        Triangles = 0x0004,

        /// <summary>
        /// Quads, cannot consist of more than 4 points.
        /// </summary>
        Quads = 0x0007,

        /// <summary>
        /// Line strip, one call to glBegin/glEnd supports multiple connected lines.
        /// </summary>
        LineStrip = 0x0003,

        /// <summary>
        /// Line loop, similar to LineStrip, but the last point is connected to the first one.
        /// </summary>
        LineLoop = 0x0002,

        /// <summary>
        /// Triangle strip, one call to glBegin/glEnd supports a grid of triangles.
        /// </summary>
        TriangleStrip = 0x0005,

        /// <summary>
        /// Triangle fan.
        /// </summary>
        TriangleFan = 0x0006,

        /// <summary>
        /// Quad strip, one call to glBegin/glEnd supports a grid of quads.
        /// </summary>
        QuadStrip = 0x0008
    }
}
