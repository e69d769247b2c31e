using System;
using System.IO;

namespace DalvaNix.Graphic
{
    /// <summary>
    /// A 4x4 float matrix, stored with the translation in the last row, which is the order
    /// glLoadMatrixf reads. As in OpenGL, a * b applies b first, then a.
    /// </summary>
    public unsafe struct Matrix
    {
        private fixed float m[16];

        internal float this[int row, int column]
        {
            get { return m[row * 4 + column]; }
            set { m[row * 4 + column] = value; }
        }

        public static Matrix Identity
        {
            get { return Scale(1); }
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            Matrix result = new Matrix();
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                {
                    float sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += b[row, k] * a[k, column];
                    result[row, column] = sum;
                }
            return result;
        }

        public static Matrix Translate(float x, float y, float z)
        {
            Matrix result = Identity;
            result[3, 0] = x;
            result[3, 1] = y;
            result[3, 2] = z;
            return result;
        }

        /// <summary>
        /// Rotation by radians around the axis.
        /// </summary>
        public static Matrix RotateRad(Vector3 axis, float radians)
        {
            Vector3 n = axis.Normalize();
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians), t = 1 - c;
            Matrix result = Identity;
            result[0, 0] = c + n.X * n.X * t;
            result[0, 1] = n.X * n.Y * t + n.Z * s;
            result[0, 2] = n.X * n.Z * t - n.Y * s;
            result[1, 0] = n.X * n.Y * t - n.Z * s;
            result[1, 1] = c + n.Y * n.Y * t;
            result[1, 2] = n.Y * n.Z * t + n.X * s;
            result[2, 0] = n.X * n.Z * t + n.Y * s;
            result[2, 1] = n.Y * n.Z * t - n.X * s;
            result[2, 2] = c + n.Z * n.Z * t;
            return result;
        }

        public static Matrix Scale(float x, float y, float z)
        {
            Matrix result = new Matrix();
            result[0, 0] = x;
            result[1, 1] = y;
            result[2, 2] = z;
            result[3, 3] = 1;
            return result;
        }

        public static Matrix Scale(float factor)
        {
            return Scale(factor, factor, factor);
        }

        /// <summary>
        /// Writes the 16 floats row by row.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            for (int i = 0; i < 16; i++)
                writer.Write(m[i]);
        }

        /// <summary>
        /// Reads the 16 floats Save wrote into this matrix.
        /// </summary>
        public void Load(BinaryReader reader)
        {
            for (int i = 0; i < 16; i++)
                m[i] = reader.ReadSingle();
        }
    }
}
