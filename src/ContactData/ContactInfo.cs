/*
 * Holds one contact's details as plain fields, with the address and social data grouped into
 * nested records.
 */
namespace ContactData
{
    internal class ContactInfo
    {
        internal bool IsVerified;
        internal bool IsPrimary;
        internal string Email;
        internal string Phone;
        internal string Website;
        internal string FaxNumber;
        internal GeoData.Location Address;
        internal ShapeLineSettings Social;
        internal string Nickname;
        internal string Occupation;
        /// <summary>
        /// Starts Address and Social as non-null, but both fields stay writable and can later be
        /// set to null.
        /// </summary>
        internal ContactInfo()
        {
            this.Address = new GeoData.Location();
            this.Social = new ShapeLineSettings();
        }
    }
}
