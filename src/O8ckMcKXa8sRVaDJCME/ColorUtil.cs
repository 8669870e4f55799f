namespace O8ckMcKXa8sRVaDJCME
{
	/// <summary>
	/// Tests and parts of colours: empty or default colours and their channels.
	/// </summary>
	internal static class ColorUtil
	{
	}
}
