using System;
using BiffStreams;
using Formulas;

namespace CalculatedItemFormulaEndRecords
{
	/// <summary>
	/// The record that closes a calculated item's formula in a pivot cache stream.
	/// </summary>
	internal class CalculatedItemFormulaEndRecord
	{
		private CalculatedItemFormula formula;

		internal CalculatedItemFormulaEndRecord(CalculatedItemFormula formula)
		{
			this.formula = formula;
		}

		/// <summary>
		/// Writes the index of the formula's dependency after two reserved bytes.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] data = new byte[4];
			Array.Copy(BitConverter.GetBytes((short)this.formula.DependencyIndex), 0, data, 2, 2);
			output.WriteUInt16(0x103);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
