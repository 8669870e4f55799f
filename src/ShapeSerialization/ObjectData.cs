namespace ShapeSerialization
{
    using Aspose.Cells.Drawing;

    /// <summary>
    /// The common data of a shape's object (OBJ) record: its flags, the subrecords that follow
    /// them and any raw data kept from the file. The locked and printable flags are the shape's
    /// own.
    /// </summary>
    internal class ObjectData
    {
        private Shape shape;

        private bool isUIObject;

        private bool isAutoFill;

        private bool isAutoLine;

        /// <summary>
        /// The subrecords read after the common data, kept until the shape's type-specific reader
        /// takes them; null when there are none.
        /// </summary>
        internal System.Collections.ArrayList R7EKYcb4F;

        /// <summary>
        /// Raw subrecord bytes written back after the common data; null when there are none.
        /// </summary>
        internal byte[] cjdH5Lj7b;

        internal ObjectData(Shape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// The anchor of the shape, as its drawing record holds it.
        /// </summary>
        internal RecordPlacement.PlacementOptions GetAnchor()
        {
            return this.shape.GetShapeRecord().ClientData();
        }

        /// <summary>
        /// Sets the locked flag (bit 0 of the flags).
        /// </summary>
        internal void cZc9pZm9E(bool value)
        {
            this.shape.IsLocked = value;
        }

        /// <summary>
        /// Sets the printable flag (bit 4 of the flags).
        /// </summary>
        internal void E6aBQZX9U(bool value)
        {
            this.shape.IsPrintable = value;
        }

        /// <summary>
        /// The user-interface object flag (bit 8).
        /// </summary>
        internal bool method_6() { return this.isUIObject; }

        internal void method_7(bool value) { this.isUIObject = value; }

        /// <summary>
        /// The automatic fill flag (bit 13).
        /// </summary>
        internal bool method_2() { return this.isAutoFill; }

        internal void method_3(bool value) { this.isAutoFill = value; }

        /// <summary>
        /// The automatic line flag (bit 14).
        /// </summary>
        internal bool method_4() { return this.isAutoLine; }

        internal void method_5(bool value) { this.isAutoLine = value; }
    }
}
