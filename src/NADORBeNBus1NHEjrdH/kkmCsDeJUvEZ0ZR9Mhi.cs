namespace NADORBeNBus1NHEjrdH
{
    /// <summary>
    /// Writes the extension part of a sheet: its content as kept with the sheet's extension
    /// data.
    /// </summary>
    internal class kkmCsDeJUvEZ0ZR9Mhi
    {
        private iUOKeSRXTPUoRrmmZlf.Worksheet2 sheet;

        internal kkmCsDeJUvEZ0ZR9Mhi(iUOKeSRXTPUoRrmmZlf.Worksheet2 sheet)
        {
            this.sheet = sheet;
        }

        internal void mPsNtW2at(System.Xml.XmlTextWriter writer)
        {
            ND0m8jX9OHVasYYjFqZ.T7gLibX5psXxjNA7Xx1 extension = sheet.QGTaUJ6Zy;
            if (extension != null && extension.Xml != null)
            {
                writer.WriteRaw(extension.Xml);
            }
        }
    }
}
