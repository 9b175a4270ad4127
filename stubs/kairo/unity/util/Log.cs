// Stand-in for the in-house framework's kairo.unity.util.Log: the debug log, written to standard error.
using System;

namespace kairo.unity.util
{
	public static class Log
	{
		/// <summary>Logs a message or an exception.</summary>
		public static void Info(object message)
		{
			Console.Error.WriteLine("[log] " + message);
		}

		/// <summary>Logs a message and, when not null, the exception or object that goes with it.</summary>
		public static void Info(string message, object detail)
		{
			Console.Error.WriteLine("[log] " + message + (detail == null ? string.Empty : " " + detail));
		}
	}
}
