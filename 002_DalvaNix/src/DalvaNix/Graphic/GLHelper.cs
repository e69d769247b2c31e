namespace DalvaNix.Graphic
{
    public class GLHelper
    {
        /// <summary>
        /// How drawn pixels mix with the screen: source alpha / one minus source alpha, or one /
        /// one minus source alpha (premultiplied alpha).
        /// </summary>
        public enum BlendModes
        {
            SrcAlphaInvSrcAlpha,
            OneInvSrcAlpha
        }

        /// <summary>
        /// Set when the application quits, so background work stops.
        /// </summary>
        public static bool applicationHasQuited;

        public static Camera camera = new Camera();

        /// <summary>
        /// The viewer: position and rotation (radians around X, Y and Z).
        /// </summary>
        public class Camera
        {
            public Vector3 pos, rot;

            public void Set(Vector3 setPos, Vector3 setRot)
            {
                pos = setPos;
                rot = setRot;
            }

            /// <summary>
            /// World to view: moves the camera to the origin and undoes its rotation.
            /// </summary>
            public Matrix ViewMatrix
            {
                get
                {
                    return Matrix.RotateRad(new Vector3(0, 0, 1), -rot.Z) *
                        Matrix.RotateRad(new Vector3(1, 0, 0), -rot.X) *
                        Matrix.RotateRad(new Vector3(0, 1, 0), -rot.Y) *
                        Matrix.Translate(-pos.X, -pos.Y, -pos.Z);
                }
            }
        }

        /// <summary>
        /// Clears the depth buffer and leaves the colours on screen.
        /// </summary>
        public static void ClearScreenDepthOnly()
        {
            OpenGL.OpenGL.glClear(OpenGL.OpenGL.GL_DEPTH_BUFFER_BIT);
        }
    }
}
