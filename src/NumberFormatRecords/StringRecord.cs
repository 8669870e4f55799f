using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace NumberFormatRecords
{
    /// <summary>
    /// Number-format string record: two bytes of flags, a two-byte character count, an encoding
    /// byte, then the characters.
    /// </summary>
    internal class StringRecord : BiffRecordBase.BiffRecord
    {
        private string text;
        private int flags;
        internal bool IsPendingWrite;

        internal StringRecord()
        {
            // -1 means the flags have not been set yet, so Flags() falls back to reading them from
            // the bytes.
            this.flags = -1;
            base.SetRecordId(0x41e);
        }

        internal void SetText(string a, ushort b)
        {
            this.text = this.EscapeFormat(a);
            this.flags = b;
            // Length is five header bytes plus two bytes per UTF-16 character; "0.00" gives 4*2+5
            // = 13.
            base.SetRecordLength((Int16) ((checked(this.text.Length * 2) + 5)));
            this.bzz = new byte[Convert.ToInt32(this.GetRecordLength())];
            Array.Copy(BitConverter.GetBytes(b), this.bzz, 2);
            Array.Copy(BitConverter.GetBytes((ushort) this.text.Length), 0, this.bzz, 2, 2);
            // 1 marks the characters as two-byte UTF-16.
            this.bzz[4] = 1;
            Array.Copy(Encoding.Unicode.GetBytes(this.text), 0, this.bzz, 5, checked((this.GetRecordLength() - 5L)));
        }

        /// <summary>
        /// Backslash-escapes slashes that would otherwise be read as literal text, leaving escaped
        /// characters and quoted sections untouched.
        /// </summary>
        private string EscapeFormat(string a)
        {
            StringBuilder builder = new StringBuilder();
            int index = 0;
            while (index < a.Length)
            {
                switch (a[index])
                {
                    // A backslash and the character after it are copied together so that character
                    // is not escaped again; a trailing backslash makes the second read run past
                    // the end.
                    case '\\':
                        builder.Append(a[index]);
                        index++;
                        builder.Append(a[index]);
                        break;

                    // Quoted text is copied unchanged up to and including the closing quote, or to
                    // the end if none is found.
                    case '"':
                        builder.Append(a[index]);
                        index++;
                        while (index < a.Length)
                        {
                            builder.Append(a[index]);
                            if (a[index] == '"')
                            {
                                break;
                            }
                            index++;
                        }
                        break;

                    case '/':
                        if (index == 0)
                        {
                            builder.Append('\\');
                        }
                        else if (index == (a.Length - 1))
                        {
                            builder.Append('\\');
                        }
                        else if ((index + 1) < a.Length && a[index + 1] != 'P' && a[index + 1] != 'p')
                        {
                            switch (a[index - 1])
                            {
                                case 'D':
                                case 'M':
                                case 'Y':
                                case 'y':
                                case 'd':
                                case 'm':
                                case '?':
                                case '\\':
                                    break;

                                default:
                                    builder.Append('\\');
                                    break;
                            }
                        }
                        builder.Append(a[index]);
                        break;

                    default:
                        builder.Append(a[index]);
                        break;
                }
                index++;
            }
            return builder.ToString();
        }

        [SpecialName]
        internal string Text()
        {
            // Cached text is returned first, with "[?]" turned back into a pair of double quotes.
            if ((this.text != null) && (this.text != ""))
            {
                return this.text.Replace(@"[?]", "\"\"");
            }
            if ((this.bzz == null) || (this.bzz.Length <= 0))
            {
                return "";
            }
            // Encoding byte 0 means one byte per character, so each byte is widened to a UTF-16
            // unit with a zero high byte.
            if (this.bzz[4] == 0)
            {
                byte[] buffer = new byte[2 * this.bzz.Length - 10];
                int index = 0;
                while (index < (this.bzz.Length - 5))
                {
                    buffer[2 * index] = this.bzz[index + 5];
                    checked { ++index; }
                }
                this.text = Encoding.Unicode.GetString(buffer);
            }
            else
            {
                this.text = Encoding.Unicode.GetString(this.bzz, 5, this.bzz.Length - 5);
            }
            return this.text;
        }

        [SpecialName]
        internal int Flags()
        {
            // Explicitly set flags win; otherwise they are read from the first two bytes, and 0 is
            // returned when there is no data.
            if (this.flags >= 0)
            {
                return this.flags;
            }
            if ((this.bzz != null) && (this.bzz.Length > 0))
            {
                this.flags = BitConverter.ToUInt16(this.bzz, 0);
                return this.flags;
            }
            return 0;
        }

        /// <summary>
        /// Takes the body of a read record; the text and flags are decoded from it when asked.
        /// </summary>
        internal void SetRecordData(byte[] data)
        {
            this.bzz = data;
            base.SetRecordLength((short)data.Length);
            this.text = null;
            this.flags = -1;
        }

        /// <summary>
        /// The format text, or null when the record holds none.
        /// </summary>
        internal string GetValue()
        {
            if (string.IsNullOrEmpty(this.text) && (this.bzz == null || this.bzz.Length == 0))
            {
                return null;
            }
            return this.Text();
        }

        /// <summary>
        /// Copies the record's type, length and a copy of its data.
        /// </summary>
        private void CopyRecordFrom(StringRecord a)
        {
            base.SetRecordId(a.GetRecordId());
            base.SetRecordLength(a.GetRecordLength());
            this.bzz = a.bzz == null ? null : (byte[])a.bzz.Clone();
        }

        /// <summary>
        /// Copies the base record data and then the cached text and flags, so the copy needs no
        /// decoding.
        /// </summary>
        internal void CopyFrom(StringRecord a)
        {
            this.CopyRecordFrom(a);
            this.text = a.text;
            this.flags = a.flags;
        }
    }
}
