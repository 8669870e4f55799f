namespace Aspose.Cells.Tables
{
    /// <summary>
    /// One element of a table style.
    /// </summary>
    public class TableStyleElement
    {
        private TableStyleElementCollection elements;

        private TableStyleElementType type;

        // The band size (rows or columns a stripe covers), the stripe number (-1 unset) and the
        // index of the element's formatting in the workbook's differential styles (-1 none).
        private int size = 1;

        private int stripe = -1;

        private int differentialStyleIndex = -1;

        internal TableStyleElement(TableStyleElementCollection elements, TableStyleElementType type)
        {
            this.elements = elements;
            this.type = type;
        }

        public TableStyleElementType Type
        {
            get { return type; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        internal int Stripe
        {
            get { return stripe; }
            set { stripe = value; }
        }

        internal int DifferentialStyleIndex
        {
            get { return differentialStyleIndex; }
            set { differentialStyleIndex = value; }
        }

        internal int DifferentialFormatIndex
        {
            get { return differentialStyleIndex; }
            set { differentialStyleIndex = value; }
        }

        internal int cav => differentialStyleIndex;
    }
}
