using System;

namespace Aspose.Cells.Properties
{
    /// <summary>
    /// The built-in document properties of a workbook.
    /// </summary>
    public class BuiltInDocumentPropertyCollection : DocumentPropertyCollection
    {
        // Each property is kept in the collection under its own name, with the id that the
        // document's property sets give it, once it has been set; until then it reads as the
        // default value of its type.
        private object GetValue(string name, PropertyType type)
        {
            int index = IndexOf(name);
            if (index == -1 || this[index].Value == null)
            {
                return new PropertyModel.PropertyEntry(null, 0, name, type).DefaultValue();
            }
            return this[index].Value;
        }

        private void SetValue(string name, int id, object value)
        {
            int index = IndexOf(name);
            if (index == -1)
            {
                AddProperty(null, id, name, value, true);
            }
            else
            {
                this[index].Value = value;
            }
        }

        private string GetString(string name)
        {
            return (string)GetValue(name, PropertyType.String);
        }

        private int GetInt(string name)
        {
            return Convert.ToInt32(GetValue(name, PropertyType.Number));
        }

        private DateTime GetDate(string name)
        {
            return (DateTime)GetValue(name, PropertyType.DateTime);
        }

        public string Title
        {
            get { return GetString(nameof(Title)); }
            set { SetValue(nameof(Title), 2, value); }
        }

        public string Subject
        {
            get { return GetString(nameof(Subject)); }
            set { SetValue(nameof(Subject), 3, value); }
        }

        public string Author
        {
            get { return GetString(nameof(Author)); }
            set { SetValue(nameof(Author), 4, value); }
        }

        public string Keywords
        {
            get { return GetString(nameof(Keywords)); }
            set { SetValue(nameof(Keywords), 5, value); }
        }

        public string Comments
        {
            get { return GetString(nameof(Comments)); }
            set { SetValue(nameof(Comments), 6, value); }
        }

        public string Template
        {
            get { return GetString(nameof(Template)); }
            set { SetValue(nameof(Template), 7, value); }
        }

        public string LastSavedBy
        {
            get { return GetString(nameof(LastSavedBy)); }
            set { SetValue(nameof(LastSavedBy), 8, value); }
        }

        public int RevisionNumber
        {
            get { return GetInt(nameof(RevisionNumber)); }
            set { SetValue(nameof(RevisionNumber), 9, value); }
        }

        /// <summary>
        /// The total editing time in minutes.
        /// </summary>
        public double TotalEditingTime
        {
            get { return Convert.ToDouble(GetValue(nameof(TotalEditingTime), PropertyType.Double)); }
            set { SetValue(nameof(TotalEditingTime), 10, value); }
        }

        public DateTime LastPrinted
        {
            get { return GetDate(nameof(LastPrinted)); }
            set { SetValue(nameof(LastPrinted), 11, value); }
        }

        public DateTime CreatedTime
        {
            get { return GetDate(nameof(CreatedTime)); }
            set { SetValue(nameof(CreatedTime), 12, value); }
        }

        public DateTime LastSavedTime
        {
            get { return GetDate(nameof(LastSavedTime)); }
            set { SetValue(nameof(LastSavedTime), 13, value); }
        }

        public int Pages
        {
            get { return GetInt(nameof(Pages)); }
            set { SetValue(nameof(Pages), 14, value); }
        }

        public int Words
        {
            get { return GetInt(nameof(Words)); }
            set { SetValue(nameof(Words), 15, value); }
        }

        public int Characters
        {
            get { return GetInt(nameof(Characters)); }
            set { SetValue(nameof(Characters), 16, value); }
        }

        public string NameOfApplication
        {
            get { return GetString(nameof(NameOfApplication)); }
            set { SetValue(nameof(NameOfApplication), 18, value); }
        }

        /// <summary>
        /// The document's security level.
        /// </summary>
        internal int GetIntValue()
        {
            return GetInt("DocSecurity");
        }

        internal void SetIntValue(int value)
        {
            SetValue("DocSecurity", 19, value);
        }

        public string Category
        {
            get { return GetString(nameof(Category)); }
            set { SetValue(nameof(Category), 2, value); }
        }

        public int Bytes
        {
            get { return GetInt(nameof(Bytes)); }
            set { SetValue(nameof(Bytes), 4, value); }
        }

        public int Lines
        {
            get { return GetInt(nameof(Lines)); }
            set { SetValue(nameof(Lines), 5, value); }
        }

        public int Paragraphs
        {
            get { return GetInt(nameof(Paragraphs)); }
            set { SetValue(nameof(Paragraphs), 6, value); }
        }

        public string Manager
        {
            get { return GetString(nameof(Manager)); }
            set { SetValue(nameof(Manager), 14, value); }
        }

        public string Company
        {
            get { return GetString(nameof(Company)); }
            set { SetValue(nameof(Company), 15, value); }
        }

        public int CharactersWithSpaces
        {
            get { return GetInt(nameof(CharactersWithSpaces)); }
            set { SetValue(nameof(CharactersWithSpaces), 17, value); }
        }

        public int Version
        {
            get { return GetInt(nameof(Version)); }
            set { SetValue(nameof(Version), 23, value); }
        }

        public string ContentType
        {
            get { return GetString(nameof(ContentType)); }
            set { SetValue(nameof(ContentType), 26, value); }
        }

        public string ContentStatus
        {
            get { return GetString(nameof(ContentStatus)); }
            set { SetValue(nameof(ContentStatus), 27, value); }
        }

        /// <summary>
        /// The base of the document's relative hyperlinks; kept under the name that the extended
        /// properties writer asks the collection for.
        /// </summary>
        public string HyperlinkBase
        {
            get { return GetString(Resources2.FeatureFlags.IUuZohKNx(470406)); }
            set { SetValue(Resources2.FeatureFlags.IUuZohKNx(470406), 0, value); }
        }
    }
}
