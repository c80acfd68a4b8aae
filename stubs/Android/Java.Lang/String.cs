// Stand-in for Mono.Android's Java.Lang.String: a Java string box, made when a .NET string is
// handed on as a Java.Lang.Object.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}
}
