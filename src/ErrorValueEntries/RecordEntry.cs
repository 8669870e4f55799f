/*
 * Value type pairing an ErrorValue Owner with an integer Index; Owner defaults to null.
 */
using System;
using System.Runtime.CompilerServices;
using ErrorValues2;

namespace ErrorValueEntries
{
	internal struct RecordEntry
	{
		internal ErrorValue Owner;

		internal int Index;
	}
}
