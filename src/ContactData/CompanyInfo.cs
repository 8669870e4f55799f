namespace ContactData
{
    /// <summary>
    /// The company of a contact.
    /// </summary>
    internal class CompanyInfo
    {
        internal string Name;
        internal string Department;
        internal string Position;
        internal string Manager;
        internal string Industry;
        internal string Phone;
        internal string Mobile;
        internal string Extension;
        internal string Fax;
        internal string Email;
        internal string Website;
        internal string Address;
        internal string City;
        internal string Province;
        internal string PostalCode;
        internal string Country;
    }
}
