// Stand-in for Mono.Android's Android.Runtime.JniHandleOwnership: who releases a JNI reference
// handed to a managed peer.
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}
}
