using System;

namespace LibTVRefCommonPortable.Utils
{
	/// <summary>
	/// Writes debugging messages to the application's log, the console.
	/// </summary>
	public static class DebuggingUtils
	{
		public static void Dbg(string message) => Console.WriteLine(message);
	}
}
