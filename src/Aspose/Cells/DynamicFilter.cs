namespace Aspose.Cells
{
    /// <summary>
    /// A dynamic filter of an auto filter column.
    /// </summary>
    public class DynamicFilter
    {
        private DynamicFilterType dynamicFilterType = DynamicFilterType.None;
        private object value;
        private object maxValue;

        public DynamicFilterType DynamicFilterType
        {
            get { return dynamicFilterType; }
            set { dynamicFilterType = value; }
        }

        /// <summary>
        /// The value that the filter compares with, such as the average of an above-average filter.
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The upper bound of a filter over a range of dates; null when the filter has none.
        /// </summary>
        public object MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
    }
}
