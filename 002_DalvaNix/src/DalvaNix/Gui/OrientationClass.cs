/*
 * Keeps one of two orientations, starting at Horizontal as the enum's default, and calls listeners
 * with the instance after any set that changes it.
 */
namespace DalvaNix.Gui
{
    /// <summary>
    /// A horizontal or vertical orientation that announces each change through OnChange.
    /// </summary>
    public class OrientationClass
    {
        public enum OrientationEnum
        {
            Horizontal,
            Vertical
        }

        public delegate void ChangeEvent(OrientationClass sender);

        public event ChangeEvent OnChange;

        private OrientationEnum orientation;

        public OrientationEnum Orientation
        {
            get { return orientation; }
            set
            {
                // An equal value returns here, so setting Vertical twice notifies listeners once.
                if (orientation == value) return;
                orientation = value;
                if (OnChange != null) OnChange(this);
            }
        }
    }
}
