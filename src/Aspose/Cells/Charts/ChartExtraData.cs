using FontStateTracking;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// The parts of a chart read from chart XML that the chart model keeps only to write them back:
    /// the default text format of the chart area, the link to the embedded data and the
    /// alternate-content and extension blocks.
    /// </summary>
    internal class ChartExtraData
    {
        internal FontState ChartAreaTextFormat;

        internal string ExternalDataRelationshipId;

        internal string AlternateContentXml;

        internal string ExtensionListXml;

        internal FontState b1tLvhWHr
        {
            get { return this.ChartAreaTextFormat; }
        }
    }
}
