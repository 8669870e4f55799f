namespace SheetExtensionPartWriting
{
    /// <summary>
    /// Writes the extension part of a sheet: its content as kept with the sheet's extension
    /// data.
    /// </summary>
    internal class SheetExtensionPartWriter
    {
        private PackageSheetParts.PackageSheetPart sheet;

        internal SheetExtensionPartWriter(PackageSheetParts.PackageSheetPart sheet)
        {
            this.sheet = sheet;
        }

        internal void mPsNtW2at(System.Xml.XmlTextWriter writer)
        {
            SheetPartExtensions.SheetExtensionData extension = sheet.QGTaUJ6Zy;
            if (extension != null && extension.Xml != null)
            {
                writer.WriteRaw(extension.Xml);
            }
        }
    }
}
