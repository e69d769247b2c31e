using System;

namespace DalvaNix.OpenGL
{
    /// <summary>
    /// A bit field that controls all of the configurable behaviours
    /// of the device context's pixel format.
    /// </summary>
    [Flags]
    public enum PixelFlag : uint
    {
        /// <summary>
        /// The buffer can draw to a window or device surface.
        /// </summary>
        PFD_DRAW_TO_WINDOW = 0x00000004,

        /// <summary>
        /// The buffer can draw to a memory bitmap.
        /// </summary>
        PFD_DRAW_TO_BITMAP = 0x00000008,

        /// <summary>
        /// The buffer supports GDI drawing.
        /// </summary>
        PFD_SUPPORT_GDI = 0x00000010,

        /// <summary>
        /// The buffer supports OpenGL drawing.
        /// </summary>
        PFD_SUPPORT_OPENGL = 0x00000020,

        /// <summary>
        /// The pixel format is supported by a device driver that
        /// accelerates the generic implementation.
        /// </summary>
        PFD_GENERIC_ACCELERATED = 0x00001000,

        /// <summary>
        /// The buffer is double-buffered.
        /// This flag and PFD_SUPPORT_GDI are mutually exclusive
        /// in the current generic implementation.
        /// </summary>
        PFD_DOUBLEBUFFER = 0x00000001,

        /// <summary>
        /// The buffer is stereoscopic.
        /// </summary>
        PFD_STEREO = 0x00000002,

        /// <summary>
        /// The pixel format is supported by the GDI software implementation.
        /// </summary>
        PFD_GENERIC_FORMAT = 0x00000040,

        /// <summary>
        /// The buffer uses RGBA pixels on a palette-managed device,
        /// so a logical palette is required.
        /// </summary>
        PFD_NEED_PALETTE = 0x00000080,

        /// <summary>
        /// The hardware supports one hardware palette in 256-color mode only.
        /// </summary>
        PFD_NEED_SYSTEM_PALETTE = 0x00000100,

        /// <summary>
        /// The underlying implementation can swap the front and back
        /// buffers through page flipping.
        /// </summary>
        PFD_SWAP_EXCHANGE = 0x00000200,

        /// <summary>
        /// The back buffer contents are copied to the front buffer
        /// when a buffer swap operation takes effect.
        /// The back buffer content is not affected by the swap.
        /// </summary>
        PFD_SWAP_COPY = 0x00000400,

        /// <summary>
        /// Buffer layers are interchangeable.
        /// Layer buffers can be swapped with the wglSwapLayerBuffers API function.
        /// </summary>
        PFD_SWAP_LAYER_BUFFERS = 0x00000800,

        /// <summary>
        /// The underlying implementation supports DirectDraw.
        /// </summary>
        PFD_SUPPORT_DIRECTDRAW = 0x00002000,


        /// <summary>
        /// The requested pixel format may have a depth buffer or not.
        /// </summary>
        PFD_DEPTH_DONTCARE = 0x20000000,

        /// <summary>
        /// The requested pixel format can be either single or double buffered.
        /// </summary>
        PFD_DOUBLEBUFFER_DONTCARE = 0x40000000,

        /// <summary>
        /// The requested pixel format can be either monoscopic or stereoscopic.
        /// </summary>
        PFD_STEREO_DONTCARE = 0x80000000,
    }

    /// <summary>
    /// Types of pixel formats.
    /// </summary>
    public enum PixelType : byte
    {
        /// <summary>
        /// RGBA pixel values.
        /// </summary>
        PFD_TYPE_RGBA = 0,

        /// <summary>
        /// Color index values.
        /// </summary>
        PFD_TYPE_COLORINDEX
    }
}
