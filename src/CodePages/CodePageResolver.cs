/*
 * Builds the four-byte body of a record that holds a language code and then a region code, each as
 * a ushort. A code passed as Default is replaced by one value taken from the machine's current
 * region and culture. Japan is checked first; after that the culture's language name decides, and
 * any unmatched name gives 1.
 */
namespace CodePages
{
    using BiffRecordBase;
    using System.Globalization;

    internal class CodePageResolver : BiffRecord
    {
        /// <summary>
        /// The COUNTRY record (0x8C): the workbook's language code, then its region code, as the
        /// reader reads them back. A code left at its default is taken from this machine's
        /// region and culture.
        /// </summary>
        internal CodePageResolver(Aspose.Cells.CountryCode languageCode, Aspose.Cells.CountryCode region)
        {
            SetRecordId(0x8C);
            SetRecordLength(4);
            ushort local = 1;
            // The machine settings are read only when at least one code is Default. When both
            // codes are given, local stays 1 and is never used.
            if (languageCode == Aspose.Cells.CountryCode.Default || region == Aspose.Cells.CountryCode.Default)
            {
                local = this.GetLanguageCodeForRegion(RegionInfo.CurrentRegion, CultureInfo.CurrentCulture);
            }
            ushort language = languageCode == Aspose.Cells.CountryCode.Default ? local : (ushort)languageCode;
            ushort country = region == Aspose.Cells.CountryCode.Default ? local : (ushort)region;
            bzz = new byte[4];
            // Bytes 0–1 hold the language and bytes 2–3 hold the region, in BitConverter's byte
            // order.
            System.Array.Copy(System.BitConverter.GetBytes(language), 0, bzz, 0, 2);
            System.Array.Copy(System.BitConverter.GetBytes(country), 0, bzz, 2, 2);
        }


        /// <summary>
        /// Returns 0x20 when the current region's three-letter name is JPN and otherwise defers to
        /// the culture. If reading the region name throws, the culture decides instead of the
        /// exception escaping.
        /// </summary>
        private ushort GetLanguageCodeForRegion(RegionInfo region, CultureInfo culture)
        {
            try
            {
                if (region.ThreeLetterISORegionName == "JPN")
                {
                    return 0x20;
                }
                return this.GetLanguageCodeForCulture(culture);
            }
            catch
            {
                return this.GetLanguageCodeForCulture(culture);
            }
        }

        private ushort GetLanguageCodeForCulture(CultureInfo culture)
        {
            switch (culture.ThreeLetterISOLanguageName)
            {
                case "CHS":
                    return 0x22;

                case "ENU":
                    return 0x31;

                case "ENG":
                case "ENA":
                case "ENC":
                case "ENZ":
                    return 0x21;
            }
            // Any name not listed falls through to 1, the same value the constructor starts local
            // with.
            return 1;
        }
    }
}
