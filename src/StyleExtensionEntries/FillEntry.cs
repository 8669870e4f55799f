namespace StyleExtensionEntries
{
	/// <summary>
	/// One extension entry of a style: its property and its value.
	/// </summary>
	internal class FillEntry
	{
		/// <summary>
		/// The property that the entry sets.
		/// </summary>
		internal StyleExtensionProperties.ExtensionPropertyType fcl;

		/// <summary>
		/// Its value: a colour, a gradient fill, an indent or a font scheme.
		/// </summary>
		internal object hPNZtWh3q;

		internal FillEntry()
		{
		}

		internal StyleExtensionProperties.ExtensionPropertyType Type
		{
			get { return fcl; }
		}

		internal object Value
		{
			get { return hPNZtWh3q; }
		}
	}
}
