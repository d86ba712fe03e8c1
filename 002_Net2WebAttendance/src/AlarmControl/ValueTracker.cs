/*
 * Remembers a starting boolean and latches once a later value differs from it. Update compares
 * against the initial value only, because Value never changes after construction, and does nothing
 * once Changed is set. Changed stays true until a caller resets it through its public setter.
 */
namespace AlarmControl
{
    public class ValueTracker
    {
        #region members

        private bool changed;

        private bool currentValue;

        #endregion

        #region properties

        public bool Changed
        {
            get
            {
                return changed;
            }
            set
            {
                changed = value;
            }
        }

        public bool Value
        {
            get
            {
                return currentValue;
            }
            private set
            {
                currentValue = value;
            }
        }

        #endregion

        public ValueTracker(bool initialValue)
        {
            this.Value = initialValue;
        }

        public void Update(bool newValue)
        {
            if (this.Changed)
            {
                return;
            }

            // Detect change
            if (this.Value != newValue)
            {
                this.Changed = true;
            }
        }
    }
}
