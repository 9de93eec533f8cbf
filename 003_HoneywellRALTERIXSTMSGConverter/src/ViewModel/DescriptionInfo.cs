/*
 * A plain holder for one report row of seven strings, filled by the constructor and freely
 * changeable afterwards through the matching properties.
 */
namespace Honeywell.RALTERIX.STMSGConverter.ViewModel
{
    /// <summary>
    /// One row of the description report: a legacy value, what became of it and where it stands
    /// in the new model code.
    /// </summary>
    public class DescriptionInfo
    {
        /// <summary>
        /// Backing fields for the properties below; no property derives or checks anything, so a
        /// getter returns exactly what the constructor or the last setter stored.
        /// </summary>
        private string legacyTableNumber;
        private string legacyValue;
        private string status;
        private string currentTableNumber;
        private string currentValue;
        private string positionInTable;
        private string currentSubValue;

        /// <summary>
        /// All seven arguments are strings and are stored in the order given with no checks, so
        /// swapping two still compiles, and a null or empty value is kept as null or empty.
        /// </summary>
        public DescriptionInfo(string legacyTableNumber, string legacyValue, string status, string currentTableNumber, string currentValue, string positionInTable, string currentSubValue)
        {
            this.legacyTableNumber = legacyTableNumber;
            this.legacyValue = legacyValue;
            this.status = status;
            this.currentTableNumber = currentTableNumber;
            this.currentValue = currentValue;
            this.positionInTable = positionInTable;
            this.currentSubValue = currentSubValue;
        }

        public string LegacyTableNumber
        {
            get { return legacyTableNumber; }
            set { legacyTableNumber = value; }
        }

        public string LegacyValue
        {
            get { return legacyValue; }
            set { legacyValue = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string CurrentTableNumber
        {
            get { return currentTableNumber; }
            set { currentTableNumber = value; }
        }

        public string CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        /// <summary>
        /// Kept as text, not a number, so nothing here parses it or checks its range.
        /// </summary>
        public string PositionInTable
        {
            get { return positionInTable; }
            set { positionInTable = value; }
        }

        public string CurrentSubValue
        {
            get { return currentSubValue; }
            set { currentSubValue = value; }
        }
    }
}
