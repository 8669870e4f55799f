namespace StreamUtilities
{
	/// <summary>
	/// Helpers for streams.
	/// </summary>
	internal static class StreamHelper
	{
		/// <summary>
		/// The bytes from the stream's position to its end; the stream is closed afterwards
		/// unless keepOpen.
		/// </summary>
		internal static byte[] ReadAllBytes(System.IO.Stream stream, bool keepOpen)
		{
			try
			{
				System.IO.MemoryStream buffer = new System.IO.MemoryStream();
				byte[] block = new byte[4096];
				int read;
				while ((read = stream.Read(block, 0, block.Length)) > 0)
				{
					buffer.Write(block, 0, read);
				}
				return buffer.ToArray();
			}
			finally
			{
				if (!keepOpen)
				{
					stream.Close();
				}
			}
		}
	}
}
