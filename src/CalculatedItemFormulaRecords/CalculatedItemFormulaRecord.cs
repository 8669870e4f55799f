using System;
using BiffStreams;
using Formulas;

namespace CalculatedItemFormulaRecords
{
	/// <summary>
	/// The record of a calculated item's formula in a pivot cache stream.
	/// </summary>
	internal class CalculatedItemFormulaRecord
	{
		private CalculatedItemFormula formula;

		internal CalculatedItemFormulaRecord(CalculatedItemFormula formula)
		{
			this.formula = formula;
		}

		/// <summary>
		/// Writes the formula's length, the number of its field references and its compiled bytes.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] compiled = this.formula.CompiledFormula == null ? new byte[0] : this.formula.CompiledFormula;
			int references = this.formula.ReferenceGroups == null ? 0 : this.formula.ReferenceGroups.Count;
			byte[] data = new byte[4 + compiled.Length];
			Array.Copy(BitConverter.GetBytes((ushort)compiled.Length), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)references), 0, data, 2, 2);
			Array.Copy(compiled, 0, data, 4, compiled.Length);
			output.WriteUInt16(0xF9);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
