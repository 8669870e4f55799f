using System.Collections;

namespace JZUjFtIX8MuQwOcNa3t
{
	/// <summary>
	/// Makes the tables that the font catalogue fills.
	/// </summary>
	internal static class GSn05BIOfScOqieZ5os
	{
		internal static Hashtable tYVNibJ6V()
		{
			return new Hashtable();
		}
	}
}
