namespace App.Configuration
{
	/// <summary>
	/// Where a connection writes its log.
	/// </summary>
	internal class LogSink
	{
	}
}
