// Stand-in for Mono.Android's Java.IO.IOException: java.io.IOException.
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception
	{
		public IOException (string? message) : base (message)
		{
		}
	}
}
