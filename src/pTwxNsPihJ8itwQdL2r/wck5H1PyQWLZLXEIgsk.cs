namespace pTwxNsPihJ8itwQdL2r
{
	/// <summary>
	/// The position of a gradient fill's colours.
	/// </summary>
	internal enum wck5H1PyQWLZLXEIgsk
	{
	}
}
