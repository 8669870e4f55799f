/*
 * Holds connection settings in private fields behind get/set method pairs; setters store values as
 * given, without checks. The SSL flag, trace flag, credentials and logging sink have setters but
 * no getters here.
 */
using System.Windows.Forms;

namespace App.Configuration
{
	internal class ConnectionOptions
	{
		private string host;

		private string database;

		private bool useSsl;

		private bool enabled;

		private bool trace;

		private int port;

		private AuthInfo credentials;

		private LogSink logging;

		internal string GetHost()
		{
			return host;
		}

		internal void SetHost(string value)
		{
			host = value;
		}

		internal string GetDatabase()
		{
			return database;
		}

		internal void SetDatabase(string value)
		{
			database = value;
		}

		internal void SetUseSsl(bool value)
		{
			useSsl = value;
		}

		internal bool GetEnabled()
		{
			return enabled;
		}

		internal void SetEnabled(bool value)
		{
			enabled = value;
		}

		internal void SetTrace(bool value)
		{
			trace = value;
		}

		internal int GetPort()
		{
			return port;
		}

		internal void SetPort(int value)
		{
			port = value;
		}

		internal void SetCredentials(AuthInfo value)
		{
			credentials = value;
		}

		internal void SetLogging(LogSink value)
		{
			logging = value;
		}

		/// <summary>
		/// Host and database start as empty strings rather than null, and port starts at 9; the
		/// flags stay false and credentials and logging stay null until set.
		/// </summary>
		public ConnectionOptions()
		{
			host = "";
			database = "";
			port = 9;
		}
	}
}
