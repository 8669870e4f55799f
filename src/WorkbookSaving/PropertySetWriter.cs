using System;
using System.Collections;
using System.IO;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Properties;
using Resources2;

namespace WorkbookSaving
{
    /// <summary>
    /// Writes the document properties streams of a binary workbook: the summary information
    /// (title, subject, author, dates, counts and application) and the document summary
    /// information (category, counts, manager and company, then the custom properties in a
    /// section of their own with the dictionary of their names). The streams are the two whose
    /// names the saver takes out again after the save; which of the two names stands for which
    /// stream is hidden (see the notes).
    /// </summary>
    internal class PropertySetWriter
    {
        private static readonly Guid SummaryFormat = new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9");
        private static readonly Guid DocumentSummaryFormat = new Guid("D5CDD502-2E9C-101B-9397-08002B2CF9AE");
        private static readonly Guid UserDefinedFormat = new Guid("D5CDD505-2E9C-101B-9397-08002B2CF9AE");

        // The code page that the streams' texts are written in (UTF-16).
        private const short CodePage = 1200;

        private const ushort TypeShort = 2;
        private const ushort TypeInt = 3;
        private const ushort TypeDouble = 5;
        private const ushort TypeBool = 11;
        private const ushort TypeString = 30;
        private const ushort TypeFileTime = 64;
        private const ushort TypeBlob = 65;

        internal PropertySetWriter()
        {
        }

        internal void Write(BuiltInDocumentPropertyCollection builtIn, CustomDocumentPropertyCollection custom, CacheStorage storage)
        {
            ArrayList summary = new ArrayList();
            ArrayList document = new ArrayList();
            if (builtIn != null)
            {
                AddString(summary, 2, builtIn.Title);
                AddString(summary, 3, builtIn.Subject);
                AddString(summary, 4, builtIn.Author);
                AddString(summary, 5, builtIn.Keywords);
                AddString(summary, 6, builtIn.Comments);
                AddString(summary, 7, builtIn.Template);
                AddString(summary, 8, builtIn.LastSavedBy);
                if (builtIn.RevisionNumber > 0)
                {
                    summary.Add(new Property(9, TypeString, builtIn.RevisionNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                }
                if (builtIn.TotalEditingTime > 0)
                {
                    // The editing time is a duration in minutes, kept as a file time span.
                    summary.Add(new Property(10, TypeFileTime, (long)(builtIn.TotalEditingTime * TimeSpan.TicksPerMinute)));
                }
                AddDate(summary, 11, builtIn.LastPrinted);
                AddDate(summary, 12, builtIn.CreatedTime);
                AddDate(summary, 13, builtIn.LastSavedTime);
                AddInt(summary, 14, builtIn.Pages);
                AddInt(summary, 15, builtIn.Words);
                AddInt(summary, 16, builtIn.Characters);
                AddString(summary, 18, builtIn.NameOfApplication);
                AddInt(summary, 19, builtIn.GetIntValue());
                AddString(document, 2, builtIn.Category);
                AddInt(document, 4, builtIn.Bytes);
                AddInt(document, 5, builtIn.Lines);
                AddInt(document, 6, builtIn.Paragraphs);
                AddString(document, 14, builtIn.Manager);
                AddString(document, 15, builtIn.Company);
                AddInt(document, 17, builtIn.CharactersWithSpaces);
                AddInt(document, 23, builtIn.Version);
                AddString(document, 26, builtIn.ContentType);
                AddString(document, 27, builtIn.ContentStatus);
            }
            ArrayList userDefined = new ArrayList();
            ArrayList names = new ArrayList();
            if (custom != null)
            {
                for (int i = 0; i < custom.Count; i++)
                {
                    DocumentProperty property = custom[i];
                    if (property.PCYZn4Wtw() || property.Value == null)
                    {
                        continue;
                    }
                    int id = names.Count + 2;
                    Property value = ToProperty(id, property);
                    if (value != null)
                    {
                        userDefined.Add(value);
                        names.Add(property.Name);
                    }
                }
            }
            storage.mICNcajAJ(FeatureFlags.IUuZohKNx(220894), WriteStream(new Guid[] { SummaryFormat }, new byte[][] { WriteSection(summary, null) }));
            byte[][] sections = userDefined.Count == 0
                ? new byte[][] { WriteSection(document, null) }
                : new byte[][] { WriteSection(document, null), WriteSection(userDefined, names) };
            Guid[] formats = userDefined.Count == 0
                ? new Guid[] { DocumentSummaryFormat }
                : new Guid[] { DocumentSummaryFormat, UserDefinedFormat };
            storage.mICNcajAJ(FeatureFlags.IUuZohKNx(220936), WriteStream(formats, sections));
        }

        private class Property
        {
            internal int Id;
            internal ushort Type;
            internal object Value;

            internal Property(int id, ushort type, object value)
            {
                Id = id;
                Type = type;
                Value = value;
            }
        }

        private static void AddString(ArrayList properties, int id, string value)
        {
            if (value != null && value.Length > 0)
            {
                properties.Add(new Property(id, TypeString, value));
            }
        }

        private static void AddInt(ArrayList properties, int id, int value)
        {
            if (value > 0)
            {
                properties.Add(new Property(id, TypeInt, value));
            }
        }

        private static void AddDate(ArrayList properties, int id, DateTime value)
        {
            if (value > DateTime.MinValue)
            {
                properties.Add(new Property(id, TypeFileTime, value.ToFileTimeUtc()));
            }
        }

        // A custom property in the type its value has; null for a value no type holds.
        private static Property ToProperty(int id, DocumentProperty property)
        {
            switch (property.Type)
            {
                case PropertyType.Boolean:
                    return new Property(id, TypeBool, property.ToBool());
                case PropertyType.DateTime:
                    return new Property(id, TypeFileTime, ((DateTime)property.Value).ToFileTimeUtc());
                case PropertyType.Double:
                    return new Property(id, TypeDouble, Convert.ToDouble(property.Value, System.Globalization.CultureInfo.InvariantCulture));
                case PropertyType.Number:
                    return new Property(id, TypeInt, (int)property.Tw6N0I2t9());
                case PropertyType.Blob:
                    return new Property(id, TypeBlob, property.Value);
                default:
                    return new Property(id, TypeString, property.ToString());
            }
        }

        /// <summary>
        /// A property set stream: its header, then the format id and offset of each section,
        /// then the sections.
        /// </summary>
        private static MemoryStream WriteStream(Guid[] formats, byte[][] sections)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((ushort)0xFFFE);
            writer.Write((ushort)0);
            writer.Write(0x00020006);
            writer.Write(Guid.Empty.ToByteArray());
            writer.Write(formats.Length);
            int offset = 28 + 20 * formats.Length;
            for (int i = 0; i < formats.Length; i++)
            {
                writer.Write(formats[i].ToByteArray());
                writer.Write(offset);
                offset += sections[i].Length;
            }
            for (int i = 0; i < sections.Length; i++)
            {
                writer.Write(sections[i]);
            }
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// A section: its size, the number of its properties and the id and offset of each, then
        /// the values. The code page comes first; a section of custom properties has the
        /// dictionary of their names as property 0.
        /// </summary>
        private static byte[] WriteSection(ArrayList properties, ArrayList names)
        {
            ArrayList ids = new ArrayList();
            ArrayList values = new ArrayList();
            if (names != null)
            {
                ids.Add(0);
                values.Add(WriteDictionary(properties, names));
            }
            ids.Add(1);
            values.Add(WriteValue(new Property(1, TypeShort, CodePage)));
            foreach (Property property in properties)
            {
                ids.Add(property.Id);
                values.Add(WriteValue(property));
            }
            int offset = 8 + 8 * ids.Count;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            int size = offset;
            foreach (byte[] value in values)
            {
                size += value.Length;
            }
            writer.Write(size);
            writer.Write(ids.Count);
            for (int i = 0; i < ids.Count; i++)
            {
                writer.Write((int)ids[i]);
                writer.Write(offset);
                offset += ((byte[])values[i]).Length;
            }
            foreach (byte[] value in values)
            {
                writer.Write(value);
            }
            writer.Flush();
            return stream.ToArray();
        }

        // The names of the custom properties by their ids, each name in UTF-16 with its end
        // and padded to four bytes.
        private static byte[] WriteDictionary(ArrayList properties, ArrayList names)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                string name = (string)names[i];
                writer.Write(((Property)properties[i]).Id);
                writer.Write(name.Length + 1);
                writer.Write(Encoding.Unicode.GetBytes(name + "\0"));
                Pad(writer, stream);
            }
            writer.Flush();
            return stream.ToArray();
        }

        private static byte[] WriteValue(Property property)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(property.Type);
            writer.Write((ushort)0);
            switch (property.Type)
            {
                case TypeShort:
                    writer.Write((short)property.Value);
                    break;
                case TypeInt:
                    writer.Write((int)property.Value);
                    break;
                case TypeDouble:
                    writer.Write((double)property.Value);
                    break;
                case TypeBool:
                    writer.Write((ushort)((bool)property.Value ? 0xFFFF : 0));
                    break;
                case TypeFileTime:
                    writer.Write((long)property.Value);
                    break;
                case TypeBlob:
                {
                    byte[] data = (byte[])property.Value;
                    writer.Write(data.Length);
                    writer.Write(data);
                    break;
                }
                default:
                {
                    byte[] text = Encoding.Unicode.GetBytes((string)property.Value + "\0");
                    writer.Write(text.Length);
                    writer.Write(text);
                    break;
                }
            }
            Pad(writer, stream);
            writer.Flush();
            return stream.ToArray();
        }

        private static void Pad(BinaryWriter writer, MemoryStream stream)
        {
            writer.Flush();
            while (stream.Length % 4 != 0)
            {
                writer.Write((byte)0);
                writer.Flush();
            }
        }
    }
}
