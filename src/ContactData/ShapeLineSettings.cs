namespace ContactData
{
    /// <summary>
    /// The line settings of an imported drawing shape; a contact keeps its social accounts and
    /// its company in the same record.
    /// </summary>
    internal class ShapeLineSettings
    {
        internal string Rotation;
        internal string OffsetXml;
        internal string ExtentXml;
        internal string PresetGeometryXml;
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
        internal string TailEndXml;

        /// <summary>
        /// The line element's own settings, null until a line element is read.
        /// </summary>
        internal LineXmlInfo LineInfo;

        /// <summary>
        /// The company, null until one is given.
        /// </summary>
        internal CompanyInfo Company;

        internal string LinkedIn;
        internal string Skype;
        internal string Weibo;
        internal string WhatsApp;
        internal string Line;
        internal string Douyin;
        internal string Telegram;
        internal string Instagram;
        internal string Facebook;
        internal string Twitter;
        internal string Qq;
        internal string Msn;
        internal string Icq;
        internal string Blog;
        internal string WeChat;
    }
}
