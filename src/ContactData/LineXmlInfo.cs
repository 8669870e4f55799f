namespace ContactData
{
    /// <summary>
    /// The line properties of an imported drawing shape, as read from its XML.
    /// </summary>
    internal class LineXmlInfo
    {
        internal string Width;
        internal string Cap;
        internal string Alignment;
        internal string Compound;
        internal string NoFillXml;
        internal string SolidFillXml;
        internal string GradientFillXml;
        internal string PatternFillXml;
        internal string PictureFillXml;
        internal string GroupFillXml;
        internal string ExtensionListXml;
        internal string PresetDashXml;
        internal string CustomDashXml;
        internal string RoundXml;
        internal string DashValueXml;
        internal string TailEndXml;
    }
}
