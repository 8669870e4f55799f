using System;
using mBNvJd4rsCpa20OwOVA;
using XObPKxfnwRXUno0GYFO;

namespace Entries
{
	/// <summary>
	/// No constructor, so every field holds its type's default until a caller assigns it.
	/// </summary>
	internal class WriteOptions
	{
		internal RelationMap Format;

		internal ColumnIndexMap Range;

		internal string Label;
	}
}
