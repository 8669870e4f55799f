using System.Globalization;

namespace StreamKeyFormatting
{
    /// <summary>
    /// Formats keys and stream names.
    /// </summary>
    internal static class KeyFormatter
    {
        /// <summary>
        /// The name of a pivot cache's stream: its number in four hexadecimal digits.
        /// </summary>
        internal static string KoTKlWS43(int sourceIndex)
        {
            return sourceIndex.ToString("X4", CultureInfo.InvariantCulture);
        }

        internal static string ToStreamName(int sourceIndex)
        {
            return KoTKlWS43(sourceIndex);
        }

        /// <summary>
        /// The part of the name of an embedded object's storage that its id gives: eight
        /// hexadecimal digits.
        /// </summary>
        internal static string t41Oj7SwQ(int objectId)
        {
            return objectId.ToString("X8", CultureInfo.InvariantCulture);
        }

        internal static string Format(int objectId)
        {
            return t41Oj7SwQ(objectId);
        }

        /// <summary>
        /// A colour as eight hexadecimal digits, alpha first.
        /// </summary>
        internal static string ToHex(int argb)
        {
            return argb.ToString("X8", CultureInfo.InvariantCulture);
        }

        internal static string ToHexString(int argb)
        {
            return ToHex(argb);
        }
    }
}
