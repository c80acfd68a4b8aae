// Stand-in for Mono.Android's Android.Util.Log: logcat. A log line goes to standard error as
// "I/tag: message".
using System;

namespace Android.Util
{
	public sealed class Log
	{
		static int Write (char priority, string tag, string msg)
		{
			var line = $"{priority}/{tag}: {msg}";
			Console.Error.WriteLine (line);
			return line.Length;
		}

		public static int Info (string tag, string msg) => Write ('I', tag, msg);

		public static int Error (string tag, string msg) => Write ('E', tag, msg);
	}
}
