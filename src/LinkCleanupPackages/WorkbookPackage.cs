namespace LinkCleanupPackages
{
	/// <summary>
	/// The package parts that a workbook's links are cleaned in.
	/// </summary>
	internal class WorkbookPackage
	{
		private Aspose.Cells.WorkbookLoadSource source;

		private PackageArchives.PackageArchive archive;

		/// <summary>
		/// The file or stream the source package is read from.
		/// </summary>
		internal Aspose.Cells.WorkbookLoadSource eep
		{
			get { return this.source; }
			set { this.source = value; }
		}

		/// <summary>
		/// The archive of the source package, or null while it is closed.
		/// </summary>
		internal PackageArchives.PackageArchive Obo86LMKT
		{
			get { return this.archive; }
			set { this.archive = value; }
		}

		/// <summary>
		/// Opens the source package again (before its parts are copied into a save).
		/// </summary>
		internal void eeq()
		{
			if (this.source != null)
			{
				this.source.Reopen();
				this.archive = this.source.Archive;
			}
		}

		/// <summary>
		/// Closes the source package so that its file is not held open.
		/// </summary>
		internal void hB7ZClJjS()
		{
			if (this.source != null)
			{
				this.source.Close();
				this.archive = null;
			}
		}
	}
}
