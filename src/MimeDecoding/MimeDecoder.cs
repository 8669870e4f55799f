using System.IO;
using System.Text;

namespace MimeDecoding
{
	/// <summary>
	/// Decodes the body of a MIME part into a stream.
	/// </summary>
	internal class MimeDecoder
	{
		/// <summary>
		/// Decodes a quoted-printable body, read as text in the given encoding: "=XX" stands for
		/// the byte XX and a '=' at the end of a line joins it to the next; every other line keeps
		/// its line end, as a stored body does. The result is a new stream at its start.
		/// </summary>
		internal static Stream ht6N2UlnT(Stream content, Encoding encoding)
		{
			MemoryStream result = new MemoryStream();
			StreamReader reader = new StreamReader(content, encoding);
			string line;
			bool joined = false;
			while ((line = reader.ReadLine()) != null)
			{
				joined = false;
				line = line.TrimEnd(' ', '\t');
				int i = 0;
				while (i < line.Length)
				{
					char c = line[i];
					if (c == '=')
					{
						if (i == line.Length - 1)
						{
							joined = true;
							break;
						}
						int value;
						if (i + 2 < line.Length && int.TryParse(line.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out value))
						{
							result.WriteByte((byte)value);
							i += 3;
							continue;
						}
					}
					byte[] bytes = encoding.GetBytes(c.ToString());
					result.Write(bytes, 0, bytes.Length);
					i++;
				}
				if (!joined)
					result.Write(new byte[] { 13, 10 }, 0, 2);
			}
			result.Position = 0;
			return result;
		}
	}
}
