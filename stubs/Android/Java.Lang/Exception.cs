// Stand-in for Mono.Android's Java.Lang.Exception: java.lang.Exception.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception (string? message) : base (message)
		{
		}
	}
}
