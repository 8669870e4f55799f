namespace CodePages
{
    using Biff2;
    using System.Globalization;

    internal class CodePageResolver : BiffRecord
    {

        /// <summary>
        /// Japan maps to its own code. Any exception while reading the region falls back to the
        /// culture lookup.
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

        /// <summary>
        /// Matching is exact and case-sensitive. Any name not listed returns 1.
        /// </summary>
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
            return 1;
        }
    }
}
