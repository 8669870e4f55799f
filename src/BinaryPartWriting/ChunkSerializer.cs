namespace BinaryPartWriting
{
	/// <summary>
	/// Writes the records of a binary workbook part into the package.
	/// </summary>
	internal class ChunkSerializer
	{
		/// <summary>
		/// Writes the bytes that the stream holds (from its start) as the package part of that
		/// name.
		/// </summary>
		internal static void Z1pUpi1uS(string partName, System.IO.Stream stream, Packaging.PackageArchive archive)
		{
			archive.kuhuTsZSe(partName);
			System.IO.MemoryStream memory = stream as System.IO.MemoryStream;
			if (memory != null)
			{
				memory.WriteTo(archive);
				return;
			}
			stream.Position = 0;
			byte[] buffer = new byte[4096];
			int read;
			while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				archive.Write(buffer, 0, read);
			}
		}

		internal static void WriteEntry(string partName, System.IO.Stream stream, Packaging.PackageArchive archive)
		{
			Z1pUpi1uS(partName, stream, archive);
		}
	}
}
