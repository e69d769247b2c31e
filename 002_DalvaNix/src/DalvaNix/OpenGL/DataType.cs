using System;

namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Enumeration defines the supported data types for OpenGL.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Unsigned 8-bit byte value.
        /// </summary>
        UnsignedByte = 0x1401,

        /// <summary>
        /// Signed 8-bit byte value.
        /// </summary>
        Byte = 0x1400,

        /// <summary>
        /// Bitmap type.
        /// </summary>
        Bitmap = 0x1A00,

        /// <summary>
        /// Unsigned 16-bit short value.
        /// </summary>
        UnsignedShort = 0x1403,

        /// <summary>
        /// Signed 16-bit short value.
        /// </summary>
        Short = 0x1402,

        /// <summary>
        /// Unsigned 32-bit integer value.
        /// </summary>
        UnsignedInt = 0x1405,

        /// <summary>
        /// Signed 32-bit integer value.
        /// </summary>
        Int = 0x1404,

        /// <summary>
        /// Floating point value.
        /// </summary>
        Float = 0x1406,
    }
}
