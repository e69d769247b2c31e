/*
 * Declares an integer range with minimum, maximum, value and extent, a flag that allows the
 * extent, and setters for all three bounds at once or for a relative move. It also declares a
 * separate change event for the bounds, the value and the extent.
 */
using System;

namespace DalvaNix.Gui
{
    public interface BoundedRangeModel
    {
        event EventClass.ChangeEvent ChangedBoundings;
        event EventClass.ChangeEvent ChangedValue;
        event EventClass.ChangeEvent ChangedExtent;

        Int32 Maximum { get; set; }
        Int32 Minimum { get; set; }
        Int32 Value { get; set; }
        Int32 Extent { get; set; }

        bool AllowExtent { get; set; }

        void SetRangeProperties(Int32 min, Int32 max, Int32 value);
        void ChangeRelativeCurrentPosition(Int32 change);
    }
}
