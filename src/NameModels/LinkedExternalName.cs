namespace NameModels
{
	/// <summary>
	/// A name defined in an external or add-in workbook that a link points to.
	/// </summary>
	internal class LinkedExternalName
	{
		private LinkModel.LinkTarget link;

		// The name's option bits: built-in (1), advise (2), prefer picture (4), OLE (8) and OLE
		// link (16).
		private ushort options;

		// The sheet of the name in the linked workbook (1-based), or the storage id of an OLE link.
		private int index;

		private string name;

		private byte builtInIndex;

		// The name's stored definition (the bytes that follow the name in its record).
		private byte[] data;

		private string refersTo;

		internal LinkedExternalName(LinkModel.LinkTarget link)
		{
			this.link = link;
		}

		internal ushort GetOptions()
		{
			return options;
		}

		internal ushort method_10()
		{
			return options;
		}

		internal void SetOptions(ushort value)
		{
			options = value;
		}

		internal void method_11(ushort value)
		{
			options = value;
		}

		internal void SetFlags(ushort value)
		{
			options = value;
		}

		private void SetOption(int bit, bool value)
		{
			options = value ? (ushort)(options | bit) : (ushort)(options & ~bit);
		}

		internal bool IsBuiltIn()
		{
			return (options & 1) != 0;
		}

		internal bool method_14()
		{
			return IsBuiltIn();
		}

		internal void SetAdvise(bool value)
		{
			SetOption(2, value);
		}

		internal bool method_15()
		{
			return (options & 2) != 0;
		}

		internal void SetPreferPicture(bool value)
		{
			SetOption(4, value);
		}

		internal bool method_17()
		{
			return (options & 4) != 0;
		}

		internal void SetOle(bool value)
		{
			SetOption(8, value);
		}

		internal bool method_19()
		{
			return (options & 8) != 0;
		}

		/// <summary>
		/// The number of a built-in name, stored in place of its text.
		/// </summary>
		internal byte BuiltInIndex
		{
			get { return builtInIndex; }
			set { builtInIndex = value; }
		}

		internal byte cak => builtInIndex;

		internal void SetSheetIndex(int value)
		{
			index = value;
		}

		internal void method_2(int value)
		{
			index = value;
		}

		internal int method_1()
		{
			return index;
		}

		internal int wittDOkBV()
		{
			return index;
		}

		internal int method_3()
		{
			return index;
		}

		internal string GetName()
		{
			return name;
		}

		internal string ouu8e7pcq()
		{
			return name;
		}

		internal void SetName(string value)
		{
			name = value;
		}

		internal void Ai2ymiREm(string value)
		{
			name = value;
		}

		internal void yUs9FpJg8(string value, bool builtIn)
		{
			name = value;
			SetOption(1, builtIn);
		}

		internal void SetFormulaData(byte[] value)
		{
			data = value;
		}

		internal void method_13(byte[] value)
		{
			data = value;
		}

		internal byte[] method_12()
		{
			return data;
		}

		internal byte[] method_5()
		{
			return data;
		}

		internal byte[] GetRawData()
		{
			return data;
		}

		internal void SetRawData(byte[] value)
		{
			data = value;
		}

		/// <summary>
		/// The formula text that the name refers to, as the package's link part gives it.
		/// </summary>
		internal void SetRefersTo(Aspose.Cells.WorksheetCollection worksheets, string value)
		{
			refersTo = value;
		}

		internal string ip9ZaRLsu(Aspose.Cells.WorksheetCollection worksheets)
		{
			return refersTo;
		}

		/// <summary>
		/// Takes every setting of the given name; the link stays this name's own.
		/// </summary>
		internal void gk1NnpXI7(LinkedExternalName source)
		{
			options = source.options;
			index = source.index;
			name = source.name;
			builtInIndex = source.builtInIndex;
			data = source.data == null ? null : (byte[])source.data.Clone();
			refersTo = source.refersTo;
		}
	}
}
