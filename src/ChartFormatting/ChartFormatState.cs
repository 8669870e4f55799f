/*
 * Carries chart formatting settings as public fields: two indexes that start at -1, a weight and
 * offset, two flags, a title, and label and value lists that are created empty so they are never
 * null after construction.
 */
namespace ChartFormatting
{
    using System.Collections;

    internal class ChartFormatState
    {
        public int FirstIndex;

        public int SecondIndex;

        public double Weight;

        public double Offset;

        public bool IsEnabled;

        public bool IsReversed;

        public string Title;

        public ArrayList Labels;

        public ArrayList Values;

        public ChartFormatState()
        {
            Runtime3.Bootstrap.Initialize();
            this.FirstIndex = -1;
            this.SecondIndex = -1;
            this.Labels = new ArrayList();
            this.Values = new ArrayList();
        }
    }
}
