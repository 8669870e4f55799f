namespace App.Configuration
{
	/// <summary>
	/// The credentials of a connection.
	/// </summary>
	internal class AuthInfo
	{
	}
}
