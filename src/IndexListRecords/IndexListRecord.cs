/*
 * Builds record 245 from a list of ints, storing each entry as two bytes in list order after
 * passing it through NumberConverter.Lr9P7AFoZ; an empty list gives a zero-length body.
 */
using System;
using System.Collections;

using Runtime3;
using BiffRecordBase;
using FormulaNumberConversion;

namespace IndexListRecords
{
	internal class IndexListRecord : BiffRecord
	{
		internal IndexListRecord(ArrayList a)
		{
			Bootstrap.Initialize();
			SetRecordId(245);
			int num = 2 * a.Count;
			SetRecordLength((short)num);
			base.bzz = new byte[GetRecordLength()];
			int num2 = 0;
			for (int i = 0; i < a.Count; i++)
			{
				// Each element must be a boxed int or the cast throws; only the low two bytes of
				// the converted value are kept.
				Array.Copy(BitConverter.GetBytes(NumberConverter.Lr9P7AFoZ((int)a[i])), 0, base.bzz, num2, 2);
				num2 += 2;
			}
		}
	}
}
