namespace ContactData
{
    /// <summary>
    /// The fields of a contact, one bit each, so that a set of them can be hidden.
    /// </summary>
    [System.Flags]
    internal enum FieldFlags : long
    {
        Phone = 1L << 0,
        FaxNumber = 1L << 1,
        Email = 1L << 2,
        Website = 1L << 3,
        Nickname = 1L << 4,
        Occupation = 1L << 5,
        City = 1L << 6,
        Latitude = 1L << 7,
        Longitude = 1L << 8,
        Altitude = 1L << 9,
        Accuracy = 1L << 10,
        CompanyName = 1L << 11,
        CompanyDepartment = 1L << 12,
        CompanyPosition = 1L << 13,
        CompanyPhone = 1L << 14,
        CompanyFax = 1L << 15,
        CompanyEmail = 1L << 16,
        CompanyWebsite = 1L << 17,
        CompanyAddress = 1L << 18,
        CompanyCity = 1L << 19,
        CompanyProvince = 1L << 20,
        CompanyPostalCode = 1L << 21,
        CompanyCountry = 1L << 22,
        CompanyIndustry = 1L << 23,
        CompanyManager = 1L << 24,
        CompanyExtension = 1L << 25,
        CompanyMobile = 1L << 26,
        LinkedIn = 1L << 27,
        Skype = 1L << 28,
        Weibo = 1L << 29,
        WhatsApp = 1L << 30,
        Line = 1L << 31,
        Douyin = 1L << 32,
        Telegram = 1L << 33,
        Instagram = 1L << 34,
        Facebook = 1L << 35,
        Twitter = 1L << 36,
        Qq = 1L << 37,
        Msn = 1L << 38,
        Icq = 1L << 39,
        Blog = 1L << 40,
        WeChat = 1L << 41
    }
}
