namespace FsOoOtnnoASRU9DwcUp
{
	/// <summary>
	/// What the binary writer keeps for one sheet while it is saved: its cell blocks, their
	/// offsets and its used range.
	/// </summary>
	internal class BiffWriteContext
	{
	}
}
