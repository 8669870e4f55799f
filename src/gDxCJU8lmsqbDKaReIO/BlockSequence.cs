namespace gDxCJU8lmsqbDKaReIO
{
	/// <summary>
	/// A key half or a data block of a public-key transform, built from its raw bytes.
	/// </summary>
	internal class BlockSequence
	{
		internal BlockSequence(byte[] bytes)
		{
		}
	}
}
