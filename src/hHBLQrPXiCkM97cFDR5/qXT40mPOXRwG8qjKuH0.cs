namespace hHBLQrPXiCkM97cFDR5
{
	/// <summary>
	/// The point a gradient fill starts from.
	/// </summary>
	internal enum qXT40mPOXRwG8qjKuH0
	{
	}
}
