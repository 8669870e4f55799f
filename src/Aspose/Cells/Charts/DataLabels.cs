using System.Runtime.InteropServices;
using LabelFlagKind;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the data labels of a series, a point or a chart group.
    /// </summary>
    [ComVisible(true)]
    public class DataLabels : ChartFrame
    {
        /// <summary>
        /// The series, point or trend line the labels belong to.
        /// </summary>
        private object parent;

        private bool showValue;

        private bool showCategoryName;

        private bool showSeriesName;

        private bool showPercentage;

        private bool showBubbleSize;

        private bool showLegendKey;

        private bool hasShowSettings;

        private LabelPositionType position = LabelPositionType.BestFit;

        private bool isDefaultPosition = true;

        private DataLablesSeparatorType separator = DataLablesSeparatorType.Auto;

        private bool hasSeparator;

        private string numberFormat;

        private int number;

        private bool numberFormatLinked = true;

        private bool hasNumberFormat;

        private bool isAutoText = true;

        private bool isDeleted;

        /// <summary>
        /// The raw extension block of the labels as the binary file held it.
        /// </summary>
        internal byte[] t9fI369Eu;

        internal DataLabels(Chart chart, object parent) : base(chart)
        {
            this.parent = parent;
        }

        internal object GetParent()
        {
            return this.parent;
        }

        /// <summary>
        /// The type of the series the labels belong to, or the chart's type.
        /// </summary>
        internal ChartType buh()
        {
            if (this.parent is Series)
                return ((Series)this.parent).Type;
            if (this.parent is ChartPoint && ((ChartPoint)this.parent).GetSeries() != null)
                return ((ChartPoint)this.parent).GetSeries().Type;
            if (this.parent is Trendline && ((Trendline)this.parent).method_31() != null)
                return ((Trendline)this.parent).method_31().Type;
            return this.chart == null ? ChartType.Column : this.chart.Type;
        }

        public bool ShowValue
        {
            get { return this.showValue; }
            set { this.SetFieldVisible(DataLabelField.Value, value); }
        }

        public bool ShowCategoryName
        {
            get { return this.showCategoryName; }
            set { this.SetFieldVisible(DataLabelField.CategoryName, value); }
        }

        public bool ShowSeriesName
        {
            get { return this.showSeriesName; }
            set { this.SetFieldVisible(DataLabelField.SeriesName, value); }
        }

        public bool ShowPercentage
        {
            get { return this.showPercentage; }
            set { this.SetFieldVisible(DataLabelField.Percentage, value); }
        }

        public bool ShowBubbleSize
        {
            get { return this.showBubbleSize; }
            set { this.SetFieldVisible(DataLabelField.BubbleSize, value); }
        }

        public bool ShowLegendKey
        {
            get { return this.showLegendKey; }
            set { this.SetFieldVisible(DataLabelField.LegendKey, value); }
        }

        /// <summary>
        /// Shows or hides one field of the label; any call marks the labels as having show settings.
        /// </summary>
        internal void SetFieldVisible(DataLabelField field, bool visible)
        {
            switch (field)
            {
                case DataLabelField.CategoryName:
                    this.showCategoryName = visible;
                    break;
                case DataLabelField.SeriesName:
                    this.showSeriesName = visible;
                    break;
                case DataLabelField.Value:
                    this.showValue = visible;
                    break;
                case DataLabelField.Percentage:
                    this.showPercentage = visible;
                    break;
                case DataLabelField.BubbleSize:
                    this.showBubbleSize = visible;
                    break;
                case DataLabelField.LegendKey:
                    this.showLegendKey = visible;
                    break;
            }
            this.hasShowSettings = true;
        }

        internal void SetField(DataLabelField field, bool visible)
        {
            this.SetFieldVisible(field, visible);
        }

        internal void mqLys8gh2(bool visible)
        {
            this.SetFieldVisible(DataLabelField.Value, visible);
        }

        internal void SetShowLegendKey(bool visible)
        {
            this.SetFieldVisible(DataLabelField.LegendKey, visible);
        }

        /// <summary>
        /// True once any field was shown or hidden explicitly.
        /// </summary>
        internal bool HasShowSettings
        {
            get { return this.hasShowSettings; }
        }

        /// <summary>
        /// The labels show at least one field.
        /// </summary>
        internal bool ShowsAnyField()
        {
            return this.showValue || this.showCategoryName || this.showSeriesName || this.showPercentage || this.showBubbleSize;
        }

        /// <summary>
        /// More than one of value, percentage, category name and bubble size is shown, which the
        /// plain label record cannot hold.
        /// </summary>
        internal bool ShowsSeveralFields()
        {
            int count = 0;
            if (this.showValue) count++;
            if (this.showPercentage) count++;
            if (this.showCategoryName) count++;
            if (this.showBubbleSize) count++;
            return count > 1;
        }

        /// <summary>
        /// The labels carry settings of their own that must be written as a label record.
        /// </summary>
        internal bool HasOwnSettings()
        {
            return this.ShowsAnyField() || !this.isDefaultPosition || this.GetFontIndex() != -1 || this.bsp() != null
                || !this.IsAutomaticFormat() || this.text != null || this.hasNumberFormat;
        }

        public LabelPositionType Position
        {
            get { return this.position; }
            set { this.SetPosition(value); }
        }

        internal void SetPosition(LabelPositionType value)
        {
            this.position = value;
            this.isDefaultPosition = false;
        }

        /// <summary>
        /// True while the position was never set, so none is written.
        /// </summary>
        internal bool c1GYCJC3V
        {
            get { return this.isDefaultPosition; }
        }

        public DataLablesSeparatorType Separator
        {
            get { return this.separator; }
            set
            {
                this.separator = value;
                this.hasSeparator = true;
            }
        }

        internal void SetSeparator(DataLablesSeparatorType value)
        {
            this.Separator = value;
        }

        /// <summary>
        /// A separator was given, so a separator record follows the labels.
        /// </summary>
        internal bool HasSeparator()
        {
            return this.hasSeparator;
        }

        public string NumberFormat
        {
            get { return this.numberFormat; }
            set
            {
                this.numberFormat = value;
                this.hasNumberFormat = true;
                this.numberFormatLinked = false;
            }
        }

        internal void SetNumberFormat(string value)
        {
            this.NumberFormat = value;
        }

        /// <summary>
        /// Stores the format code as read, leaving the link to the source alone.
        /// </summary>
        internal void STPOpgbUh(string value)
        {
            this.numberFormat = value;
            this.hasNumberFormat = true;
        }

        /// <summary>
        /// The index of the built-in number format.
        /// </summary>
        public int Number
        {
            get { return this.number; }
            set
            {
                this.number = value;
                this.hasNumberFormat = true;
                this.numberFormatLinked = false;
            }
        }

        internal void SetNumberIndex(int value)
        {
            this.number = value;
            this.hasNumberFormat = true;
        }

        internal int bui()
        {
            return this.number;
        }

        public bool NumberFormatLinked
        {
            get { return this.numberFormatLinked; }
            set { this.numberFormatLinked = value; }
        }

        internal void SetNumberFormatLinked(bool value)
        {
            this.numberFormatLinked = value;
        }

        internal void k5ynKasFU(bool value)
        {
            this.numberFormatLinked = value;
        }

        internal void SetHasNumberFormat(bool value)
        {
            this.hasNumberFormat = value;
        }

        internal bool HasNumberFormat()
        {
            return this.hasNumberFormat;
        }

        /// <summary>
        /// Setting a text makes the labels show it in place of the generated text.
        /// </summary>
        public override string Text
        {
            get { return this.text; }
            set { this.SetText(value); }
        }

        internal void SetText(string value)
        {
            this.text = value;
            if (value != null)
                this.isAutoText = false;
        }

        internal string GetText()
        {
            return this.text;
        }

        internal string VnQNNmMZI()
        {
            return this.text;
        }

        /// <summary>
        /// The text comes from a linked source, so it is not written as plain label text.
        /// </summary>
        internal bool HasLinkedSource()
        {
            return this.LinkedSource != null;
        }

        public bool IsAutoText
        {
            get { return this.isAutoText; }
            set { this.isAutoText = value; }
        }

        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        }

        internal bool UoQhKRVb4()
        {
            return this.isDeleted;
        }

        /// <summary>
        /// The frame has a format of its own (fill, border or shadow) to be written.
        /// </summary>
        internal bool HasOwnFormat()
        {
            return !this.IsAutomaticFormat() || this.Shadow;
        }

        /// <summary>
        /// The formula data of the linked text or number format, as the binary file held it.
        /// </summary>
        internal byte[] niHEUkpOf { get; set; }

        /// <summary>
        /// The picture that fills the label frame.
        /// </summary>
        internal byte[] PictureData { get; set; }

        /// <summary>
        /// Copies the frame, the shown fields, the position, separator and number format of other
        /// labels.
        /// </summary>
        internal void CopyFrom(DataLabels source)
        {
            this.CopyFrameFrom(source);
            this.showValue = source.showValue;
            this.showCategoryName = source.showCategoryName;
            this.showSeriesName = source.showSeriesName;
            this.showPercentage = source.showPercentage;
            this.showBubbleSize = source.showBubbleSize;
            this.showLegendKey = source.showLegendKey;
            this.hasShowSettings = source.hasShowSettings;
            this.position = source.position;
            this.isDefaultPosition = source.isDefaultPosition;
            this.separator = source.separator;
            this.hasSeparator = source.hasSeparator;
            this.numberFormat = source.numberFormat;
            this.number = source.number;
            this.numberFormatLinked = source.numberFormatLinked;
            this.hasNumberFormat = source.hasNumberFormat;
            this.isAutoText = source.isAutoText;
            this.isDeleted = source.isDeleted;
        }
    }
}
