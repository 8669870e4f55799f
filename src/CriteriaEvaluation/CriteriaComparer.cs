/*
 * Compares numbers against a fixed operator and threshold. MatchValue turns ints, doubles and
 * dates into a double before comparing. Booleans and strings always match, and every other type
 * code is rejected.
 */
using System;
namespace CriteriaEvaluation
{
	internal class CriteriaComparer
	{
		private Aspose.Cells.OperatorType operatorType;
		private double threshold;
		internal CriteriaComparer(Aspose.Cells.OperatorType ot, double value)
		{
			operatorType = ot;
			threshold = value;
		}
		internal bool Compare(double val)
		{
			switch (operatorType)
			{
				case Aspose.Cells.OperatorType.NotEqual:
					return val != threshold;
				case Aspose.Cells.OperatorType.LessThan:
					return val < threshold;
				case Aspose.Cells.OperatorType.LessOrEqual:
					return val <= threshold;
				case Aspose.Cells.OperatorType.GreaterThan:
					return val > threshold;
				case Aspose.Cells.OperatorType.GreaterOrEqual:
					return val >= threshold;
				case Aspose.Cells.OperatorType.Equal:
					return val == threshold;
				// An operator outside the six handled here never matches.
				default:
					return false;
			}
		}
		internal bool MatchValue(TypeCode k, object value, bool _1904date)
		{
			switch (k)
			{
				case TypeCode.Int32:
					// value must be a boxed value of exactly the type its code names; for example,
					// a boxed long under Int32 throws InvalidCastException on unboxing.
					return Compare((int)value);
				case TypeCode.Double:
					return Compare((double)value);
				case TypeCode.Boolean:
					return true;
				case TypeCode.DateTime:
					// Dates go through the same DdjZACZMU conversion that
					// ValueParserBase.ToSerialNumber uses, honouring the 1904 flag.
					return Compare(DateSerialConversion.DateConversion.DdjZACZMU((DateTime)value, _1904date));
				case TypeCode.String:
					return true;
				default:
					return false;
			}
		}
	}
}
