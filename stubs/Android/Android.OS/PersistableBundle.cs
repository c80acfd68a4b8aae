// Stand-in for Mono.Android's Android.OS.PersistableBundle: state kept across reboots, named in
// activity signatures.
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/PersistableBundle", DoNotGenerateAcw = true)]
	public sealed class PersistableBundle : Java.Lang.Object
	{
	}
}
