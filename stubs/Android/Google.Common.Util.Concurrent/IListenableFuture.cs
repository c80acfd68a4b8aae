// Stand-in for Guava's Google.Common.Util.Concurrent.IListenableFuture (Xamarin.Google.Guava.ListenableFuture):
// the pending result of an asynchronous call.
using Android.Runtime;

namespace Google.Common.Util.Concurrent
{
	[Register ("com/google/common/util/concurrent/ListenableFuture", DoNotGenerateAcw = true)]
	public interface IListenableFuture : IJavaObject
	{
		/// <summary>
		/// Waits for the result and returns it.
		/// </summary>
		Java.Lang.Object? Get ();
	}
}
