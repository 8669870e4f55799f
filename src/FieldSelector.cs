/*
 * Reads single contact values by flag, using a 64-bit mask that withholds fields. AddField sets
 * bits, ClearFields resets them to zero and HasField tests them. GetValue checks a field's bit and
 * returns its value from the held ContactInfo only when that bit is clear. To reach the value it
 * walks through Address, Coordinates, Social or Company as needed, and it yields null when any
 * link on that path is null. Callers therefore fill the mask before reading: a set bit makes the
 * value come back as null even when one is stored.
 */
using ContactData;

class FieldSelector
{
    /// <summary>
    /// Source of every value GetValue returns; if it is set to null, every GetValue call returns
    /// null.
    /// </summary>
    internal ContactInfo Contact;
    internal string Title;
    internal string Label;
    internal string Notes;
    /// <summary>
    /// Each set bit makes GetValue return null for the matching field; zero, the starting value,
    /// withholds nothing.
    /// </summary>
    private long fieldMask;
    /// <summary>
    /// Creates a fresh ContactInfo, which in turn creates its Address and Social records, so
    /// GetValue can reach nested values right away; the mask starts at zero.
    /// </summary>
    internal FieldSelector()
    {
        this.Contact = new ContactInfo();
    }
    /// <summary>
    /// True when any bit of field is set in the mask, so a combined flag passes if just one of its
    /// bits is set, and a zero flag is always false. Example: mask 5 with flag 4 gives 5 &amp; 4 =
    /// 4, nonzero, so true; flag 2 gives 5 &amp; 2 = 0, so false.
    /// </summary>
    internal bool HasField(FieldFlags field)
    {
        return ((this.fieldMask & (long)field) != 0L);
    }
    /// <summary>
    /// The same test for a field of a shape's import state, whose flags share the mask.
    /// </summary>
    internal bool HasField(ShapeFields.FieldFlags field)
    {
        // The cast keeps the numeric value, so the test checks whatever bits that value has in the
        // mask.
        return this.HasField((FieldFlags)field);
    }
    /// <summary>
    /// ORs the bits in, so adding a flag twice leaves the mask unchanged; for example, mask 1 plus
    /// flag 4 gives 5.
    /// </summary>
    internal void AddField(FieldFlags field)
    {
        this.fieldMask |= (long)field;
    }
    /// <summary>
    /// Zeroes the mask, after which GetValue returns every value whose path is non-null.
    /// </summary>
    internal void ClearFields()
    {
        this.fieldMask = 0L;
    }
    /// <summary>
    /// Compares field against one named flag at a time by equality, so a combined flag that equals
    /// none of them falls through to null. Each branch returns the value only if every object on
    /// its path is non-null and the flag's bit is clear.
    /// </summary>
    internal string GetValue(FieldFlags field)
    {
        // A null Contact makes every field return null before the mask is consulted.
        if (this.Contact == null)
            return null;
        // Top-level fields need only Contact itself; a set bit yields null even when a value is
        // stored.
        if (field == FieldFlags.Phone)
        {
            if (!this.HasField(FieldFlags.Phone))
                return this.Contact.Phone;
            // Reached when the Phone bit is set; every later branch has this same shape and
            // differs only in the field read and its null checks.
            return null;
        }
        if (field == FieldFlags.FaxNumber)
        {
            if (!this.HasField(FieldFlags.FaxNumber))
                return this.Contact.FaxNumber;
            return null;
        }
        if (field == FieldFlags.Email)
        {
            if (!this.HasField(FieldFlags.Email))
                return this.Contact.Email;
            return null;
        }
        if (field == FieldFlags.Website)
        {
            if (!this.HasField(FieldFlags.Website))
                return this.Contact.Website;
            return null;
        }
        if (field == FieldFlags.Nickname)
        {
            if (!this.HasField(FieldFlags.Nickname))
                return this.Contact.Nickname;
            return null;
        }
        if (field == FieldFlags.Occupation)
        {
            if (!this.HasField(FieldFlags.Occupation))
                return this.Contact.Occupation;
            return null;
        }
        // Address fields also need Address to be non-null, since it is a writable field that can
        // be cleared after construction.
        if (field == FieldFlags.City)
        {
            // The && chain evaluates left to right, so Address is tested before the mask and
            // before City is read, and a null Address returns null instead of throwing.
            if (((this.Contact.Address != null) && !this.HasField(FieldFlags.City)))
                return this.Contact.Address.City;
            return null;
        }
        // Coordinate fields add a Coordinates check; Location creates one, but that field can also
        // be replaced by null.
        if (field == FieldFlags.Latitude)
        {
            if (((((this.Contact.Address != null) && (this.Contact.Address.Coordinates != null)) && !this.HasField(FieldFlags.Latitude))))
                return this.Contact.Address.Coordinates.Latitude;
            return null;
        }
        if (field == FieldFlags.Longitude)
        {
            if (((((this.Contact.Address != null) && (this.Contact.Address.Coordinates != null)) && !this.HasField(FieldFlags.Longitude))))
                return this.Contact.Address.Coordinates.Longitude;
            return null;
        }
        if (field == FieldFlags.Altitude)
        {
            if (((((this.Contact.Address != null) && (this.Contact.Address.Coordinates != null)) && !this.HasField(FieldFlags.Altitude))))
                return this.Contact.Address.Coordinates.Altitude;
            return null;
        }
        if (field == FieldFlags.Accuracy)
        {
            if (((((this.Contact.Address != null) && (this.Contact.Address.Coordinates != null)) && !this.HasField(FieldFlags.Accuracy))))
                return this.Contact.Address.Coordinates.Accuracy;
            return null;
        }
        // Company fields go through Social and then Company, each checked for null before the
        // mask. If either is null the result is null, whatever the mask holds, and Company is not
        // created by the ContactInfo constructor.
        if (field == FieldFlags.CompanyName)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyName))))
                return this.Contact.Social.Company.Name;
            return null;
        }
        if (field == FieldFlags.CompanyDepartment)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyDepartment))))
                return this.Contact.Social.Company.Department;
            return null;
        }
        if (field == FieldFlags.CompanyPosition)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyPosition))))
                return this.Contact.Social.Company.Position;
            return null;
        }
        if (field == FieldFlags.CompanyPhone)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyPhone))))
                return this.Contact.Social.Company.Phone;
            return null;
        }
        if (field == FieldFlags.CompanyFax)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyFax))))
                return this.Contact.Social.Company.Fax;
            return null;
        }
        if (field == FieldFlags.CompanyEmail)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyEmail))))
                return this.Contact.Social.Company.Email;
            return null;
        }
        if (field == FieldFlags.CompanyWebsite)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyWebsite))))
                return this.Contact.Social.Company.Website;
            return null;
        }
        if (field == FieldFlags.CompanyAddress)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyAddress))))
                return this.Contact.Social.Company.Address;
            return null;
        }
        if (field == FieldFlags.CompanyCity)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyCity))))
                return this.Contact.Social.Company.City;
            return null;
        }
        if (field == FieldFlags.CompanyProvince)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyProvince))))
                return this.Contact.Social.Company.Province;
            return null;
        }
        if (field == FieldFlags.CompanyPostalCode)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyPostalCode))))
                return this.Contact.Social.Company.PostalCode;
            return null;
        }
        if (field == FieldFlags.CompanyCountry)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyCountry))))
                return this.Contact.Social.Company.Country;
            return null;
        }
        if (field == FieldFlags.CompanyIndustry)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyIndustry))))
                return this.Contact.Social.Company.Industry;
            return null;
        }
        if (field == FieldFlags.CompanyManager)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyManager))))
                return this.Contact.Social.Company.Manager;
            return null;
        }
        if (field == FieldFlags.CompanyExtension)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyExtension))))
                return this.Contact.Social.Company.Extension;
            return null;
        }
        if (field == FieldFlags.CompanyMobile)
        {
            if (((((this.Contact.Social != null) && (this.Contact.Social.Company != null)) && !this.HasField(FieldFlags.CompanyMobile))))
                return this.Contact.Social.Company.Mobile;
            return null;
        }
        // Social account fields need only Social to be non-null, not Company.
        if (field == FieldFlags.LinkedIn)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.LinkedIn)))
                return this.Contact.Social.LinkedIn;
            return null;
        }
        if (field == FieldFlags.Skype)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Skype)))
                return this.Contact.Social.Skype;
            return null;
        }
        if (field == FieldFlags.Weibo)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Weibo)))
                return this.Contact.Social.Weibo;
            return null;
        }
        if (field == FieldFlags.WhatsApp)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.WhatsApp)))
                return this.Contact.Social.WhatsApp;
            return null;
        }
        if (field == FieldFlags.Line)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Line)))
                return this.Contact.Social.Line;
            return null;
        }
        if (field == FieldFlags.Douyin)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Douyin)))
                return this.Contact.Social.Douyin;
            return null;
        }
        if (field == FieldFlags.Telegram)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Telegram)))
                return this.Contact.Social.Telegram;
            return null;
        }
        if (field == FieldFlags.Instagram)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Instagram)))
                return this.Contact.Social.Instagram;
            return null;
        }
        if (field == FieldFlags.Facebook)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Facebook)))
                return this.Contact.Social.Facebook;
            return null;
        }
        if (field == FieldFlags.Twitter)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Twitter)))
                return this.Contact.Social.Twitter;
            return null;
        }
        if (field == FieldFlags.Qq)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Qq)))
                return this.Contact.Social.Qq;
            return null;
        }
        if (field == FieldFlags.Msn)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Msn)))
                return this.Contact.Social.Msn;
            return null;
        }
        if (field == FieldFlags.Icq)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Icq)))
                return this.Contact.Social.Icq;
            return null;
        }
        if (field == FieldFlags.Blog)
        {
            if (((this.Contact.Social != null) && !this.HasField(FieldFlags.Blog)))
                return this.Contact.Social.Blog;
            return null;
        }
        // WeChat is folded into one condition: if the flag matches but Social is null or the bit
        // is set, control falls to the final return of null.
        if (((field == FieldFlags.WeChat) && ((this.Contact.Social != null) && !this.HasField(FieldFlags.WeChat))))
            return this.Contact.Social.WeChat;
        // Also reached for any flag value that matches no branch above, such as a combination of
        // two flags.
        return null;
    }
}
