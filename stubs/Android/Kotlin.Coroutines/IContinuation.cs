// Stand-in for Kotlin's Kotlin.Coroutines.IContinuation (Xamarin.Kotlin.StdLib): a suspended Kotlin
// call's continuation, named in binding signatures.
using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin.Coroutines
{
	[Register ("kotlin/coroutines/Continuation", "", "Kotlin.Coroutines.IContinuationInvoker")]
	public interface IContinuation : IJavaObject, IDisposable, IJavaPeerable
	{
	}
}
