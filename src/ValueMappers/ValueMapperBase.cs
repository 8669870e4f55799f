namespace ValueMappers
{
	/// <summary>
	/// Maps text values to steps.
	/// </summary>
	internal abstract class ValueMapperBase
	{
		protected abstract int ConvertToStep(string text);
	}
}
