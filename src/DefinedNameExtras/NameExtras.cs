namespace DefinedNameExtras
{
	/// <summary>
	/// The settings of a defined name that the workbook part keeps beside it.
	/// </summary>
	internal class NameExtras
	{
		/// <summary>
		/// The hint text shown for the name.
		/// </summary>
		internal string Hint;

		/// <summary>
		/// The help text of the name.
		/// </summary>
		internal string Help;

		internal NameExtras()
		{
		}
	}
}
