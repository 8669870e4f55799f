using Aspose.Cells;

namespace FallbackTextResolution
{
	/// <summary>
	/// Resolves the text of a cell when the native resolver gives none.
	/// </summary>
	/// <remarks>
	/// Formula bytes of the legacy layout (two-byte rows, a two-byte token length) are converted to
	/// the extended layout and written by the native resolver.
	/// </remarks>
	internal class FallbackTextResolver
	{
		private NativeTextResolution.NativeTextResolver resolver;

		internal FallbackTextResolver(WorksheetCollection sheets)
		{
			this.resolver = new NativeTextResolution.NativeTextResolver(sheets);
		}

		/// <summary>
		/// The text of the formula in formula. With offset -1 the data begins with the two-byte
		/// length of its tokens; otherwise the tokens begin at offset and take length bytes (-1: to
		/// the end of the data). The array constants follow the tokens. Null when a token is not
		/// known or the data points at another cell's formula.
		/// </summary>
		internal string ewt(int offset, int length, byte[] formula, int row, int column, bool offsetForm)
		{
			if (formula == null)
			{
				return null;
			}
			int end;
			if (offset == -1)
			{
				offset = 2;
				end = 2 + System.BitConverter.ToUInt16(formula, 0);
			}
			else
			{
				end = length < 0 ? formula.Length : offset + length;
			}
			byte[] data = LegacyFormulaBytes.BinaryFormulaConverter.Convert(formula, offset, end, end, false);
			if (data == null)
			{
				return null;
			}
			return this.resolver.LCDZOkd0D(-1, -1, data, row, column, offsetForm);
		}
	}
}
