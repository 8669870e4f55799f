namespace DocumentPropertyGuards
{
	/// <summary>
	/// Checks the arguments of document property methods.
	/// </summary>
	internal static class Guard
	{
		/// <summary>
		/// Whether the text can name a document property: given, and at most 255 characters.
		/// </summary>
		internal static bool IsVaildName(string name)
		{
			return name != null && name.Length <= 255;
		}

		/// <summary>
		/// Throws for a missing or empty text argument; paramName names the argument.
		/// </summary>
		internal static void CheckStringParam(string value, string paramName)
		{
			if (value == null)
			{
				throw new System.ArgumentNullException(paramName);
			}
			if (value.Length == 0)
			{
				throw new System.ArgumentException(paramName);
			}
		}
	}
}
