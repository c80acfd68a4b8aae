// Stand-in for Mono.Android's Java.Lang.SecurityException: thrown when the app lacks a permission.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/SecurityException", DoNotGenerateAcw = true)]
	public class SecurityException : Exception
	{
		public SecurityException (string? message) : base (message)
		{
		}
	}
}
