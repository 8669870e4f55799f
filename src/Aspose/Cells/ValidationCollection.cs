using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The data validations of a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ValidationCollection : CollectionBase
	{
		private Worksheet worksheet;

		/// <summary>
		/// The id of the drawing object that shows the rules' drop-down; -1 for none.
		/// </summary>
		private int dropDownId = -1;

		internal ValidationCollection(Worksheet worksheet)
		{
			this.worksheet = worksheet;
		}

		internal Worksheet GetWorksheet()
		{
			return this.worksheet;
		}

		public Validation this[int index]
		{
			get { return (Validation)this.InnerList[index]; }
		}

		/// <summary>
		/// Adds a new rule; gives its index.
		/// </summary>
		public int Add()
		{
			return this.InnerList.Add(new Validation(this));
		}

		internal int AddValidation(Validation validation)
		{
			return this.InnerList.Add(validation);
		}

		internal int method_6()
		{
			return this.dropDownId;
		}

		internal void method_7(int id)
		{
			this.dropDownId = id;
		}

		/// <summary>
		/// True when a list rule shows its drop-down, so that the sheet needs the drop-down
		/// object.
		/// </summary>
		internal bool method_8()
		{
			for (int i = 0; i < this.Count; i++)
			{
				Validation validation = this[i];
				if (validation.Type == ValidationType.List && validation.InCellDropDown && validation.AreaList.Count > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the header record of the rules: flags, the position of the input window, the id
		/// of the drop-down object and the number of rules.
		/// </summary>
		internal void ReadHeader(byte[] data)
		{
			this.dropDownId = System.BitConverter.ToInt32(data, 10);
		}
	}
}
