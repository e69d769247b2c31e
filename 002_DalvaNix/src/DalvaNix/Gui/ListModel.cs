/*
 * Declares an indexed, countable list of reference-type items with Add, Remove and Clear, plus an
 * OnChange event.
 */
using System;
using DalvaNix.Gui.Reflection;

namespace DalvaNix.Gui
{
    public interface ListModel<T> where T : class
    {
        event EventClass.ChangeEvent OnChange;

        [AttribInfo(1024, AttribInfo.UsingDirectives.Add)]
        T this[Int32 index] { get; set; }
        Int32 Count { get; }

        void Add(T type);
        void Remove(T type);
        void Clear();
    }
}
