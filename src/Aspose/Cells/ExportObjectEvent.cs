/*
 * Holds the object passed at construction and returns that reference from GetSource.
 */
namespace Aspose.Cells
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ExportObjectEvent
	{
		private object source;

		/// <summary>
		/// Internal, so only this assembly can create instances.
		/// </summary>
		internal ExportObjectEvent(object source)
		{
			this.source = source;
		}

		public object GetSource()
		{
			return source;
		}
	}
}
