using System;
using System.Runtime.CompilerServices;

namespace Buffers2
{
	/// <summary>
	/// Copying this struct copies the Data reference, not the bytes, so both copies share and can
	/// mutate one array.
	/// </summary>
	internal struct KerningTable
	{
		internal byte Version;

		internal byte Flags;

		/// <summary>
		/// Null in default(KerningTable). Check it before reading Length.
		/// </summary>
		internal byte[] Data;
	}
}
