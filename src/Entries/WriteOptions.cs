using System;
using mBNvJd4rsCpa20OwOVA;
using CellStyleIndexing;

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

		/// <summary>
		/// The relationships of the workbook being written, which lead to the workbook.
		/// </summary>
		internal RelationMap FfMNBpVy3 => Format;

		/// <summary>
		/// The cells given by a data provider, written after the workbook's own strings and styles.
		/// </summary>
		internal ColumnIndexMap wE7ZXFBjF => Range;

		/// <summary>
		/// The path that scratch files of the save are named after; null keeps the scratch in
		/// memory.
		/// </summary>
		internal string byy => Label;
	}
}
