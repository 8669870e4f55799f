namespace PackageCustomProperties
{
	/// <summary>
	/// A custom property or named part of a workbook package.
	/// </summary>
	internal class PackageCustomProperty
	{
		// One content type entry of the package: a default entry (ept) gives the content type
		// of an extension (epu), an override gives that of one part (S9nuFOOsw); DjLqU7rJG is
		// the content type.
		internal bool ept;

		internal string epu;

		internal string S9nuFOOsw;

		internal string DjLqU7rJG;

		internal PackageCustomProperty()
		{
		}

		internal bool IsDefault
		{
			get { return ept; }
			set { ept = value; }
		}

		internal string Extension
		{
			get { return epu; }
			set { epu = value; }
		}

		internal string PartName
		{
			get { return S9nuFOOsw; }
			set { S9nuFOOsw = value; }
		}

		internal string ContentType
		{
			get { return DjLqU7rJG; }
			set { DjLqU7rJG = value; }
		}
	}
}
