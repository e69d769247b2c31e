/*
 * Gives helpers over an enum passed as a Type: counting its names, walking its values in
 * Enum.GetValues order, matching a string to a value, and writing the values through StringHelper.
 * Each caller creates a fresh EnumEnumerator, so no two calls share a cursor.
 */
using System;

namespace DalvaNix.Helpers
{
    class EnumHelper
    {
        public static int GetCount(Type enumType)
        {
            return Enum.GetNames(enumType).Length;
        }

        public static EnumEnumerator GetEnumerator(Type enumType)
        {
            return new EnumEnumerator(enumType);
        }

        /// <summary>
        /// Returns the first value whose text matches under StringHelper.Compare; when nothing
        /// matches, it returns the boxed int 0 rather than a value of the enum type.
        /// </summary>
        public static object ConvertToEnum(Type enumType, string value)
        {
            foreach (var enumValue in GetEnumerator(enumType))
            {
                if (StringHelper.Compare(enumValue.ToString(), value))
                {
                    return enumValue;
                }
            }
            return 0;
        }

        public static String WriteEnumValues(Type enumType)
        {
            return StringHelper.WriteArrayData(
                        GetEnumerator(enumType));
        }
        
        public class EnumEnumerator : System.Collections.IEnumerable,
            System.Collections.IEnumerator
        {
            public Type EnumType;
            public int CurrentIndex, Count;

            public EnumEnumerator(Type setEnumType)
            {
                EnumType = setEnumType;
                CurrentIndex = -1;
                Count = GetCount(EnumType);
            }

            public object Current
            {
                get
                {
                    // Outside the walked range, before the first MoveNext or after the last, this
                    // falls back to the first value; an enum with no members makes GetValue(0)
                    // throw.
                    return ((CurrentIndex >= 0) && (CurrentIndex < Count) ?
                        Enum.GetValues(EnumType).GetValue(CurrentIndex) :
                        Enum.GetValues(EnumType).GetValue(0));
                }
            }

            public bool MoveNext()
            {
                // With three members, successive calls yield true, true, true, then false, and
                // CurrentIndex keeps rising past Count.
                return (++CurrentIndex < Count);
            }

            public void Reset()
            {
                CurrentIndex = -1;
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return this;
            }
        }
    }
}
