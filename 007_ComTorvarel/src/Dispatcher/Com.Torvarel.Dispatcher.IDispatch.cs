using System;
using Android.Runtime;

namespace Com.Torvarel.Dispatcher
{
	/// <summary>
	/// Binds Dispatch, one event that validators check and dispatchers send.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/dispatcher/Dispatch", "", "Com.Torvarel.Dispatcher.IDispatchInvoker")]
	public interface IDispatch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
	}
}
