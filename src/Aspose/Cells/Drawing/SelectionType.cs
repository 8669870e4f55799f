using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public enum SelectionType
	{
		Single,
		Multi,
		Extend
	}
}
