using System;

namespace DalvaNix.Helpers
{
    public static class MathHelper
    {
        /// <summary>
        /// The value, kept between min and max.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float DegToRad(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }
    }
}
