/*
 * Holds a 3D float vector; Normalize divides each part by the length, e.g. (3, 0, 4) becomes (0.6,
 * 0, 0.8).
 */
using System;

namespace DalvaNix.Graphic
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// This vector scaled to length 1.
        /// </summary>
        public Vector3 Normalize()
        {
            // A zero vector gives length 0, so every part becomes NaN.
            float length = (float)Math.Sqrt(X * X + Y * Y + Z * Z);
            return new Vector3(X / length, Y / length, Z / length);
        }
    }
}
