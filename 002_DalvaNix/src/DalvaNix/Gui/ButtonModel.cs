/*
 * Declares selected and enabled flags, a Change event and an OnChange method taking a sender.
 */
using System;

namespace DalvaNix.Gui
{
    public interface ButtonModel
    {
        Boolean Selected { get; set; }
        Boolean Enabled { get; set; }

        event EventClass.ChangeEvent Change;

        void OnChange(Object sender);
    }
}
