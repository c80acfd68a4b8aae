using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Validation
{
	/// <summary>
	/// Binds DispatchValidator, which is also an IModule. ShouldDrop and ShouldQueue each return a
	/// Java boolean for a possibly null dispatch.
	/// </summary>
	public partial interface IDispatchValidator : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.IModule
	{

	}
}
