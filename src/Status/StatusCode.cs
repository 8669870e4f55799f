namespace Status
{
	/// <summary>
	/// The state of a running operation.
	/// </summary>
	internal enum StatusCode
	{
		Idle,
		Running,
		Paused,
		Stopped,
		Completed,
		Failed,
		Cancelled,
		Timeout
	}
}
