using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Validation
{
	/// <summary>
	/// Binds DispatchValidator, which is also an IModule. ShouldDrop and ShouldQueue each return a
	/// Java boolean for a possibly null dispatch.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/validation/DispatchValidator", "", "Com.Tealium.Core.Validation.IDispatchValidatorInvoker")]
	public interface IDispatchValidator : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Validation.IModule
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.validation']/interface[@name='DispatchValidator']/method[@name='shouldDrop' and count(parameter)=1 and parameter[1][@type='com.tealium.dispatcher.Dispatch']]"
		[Register ("shouldDrop", "(Lcom/tealium/dispatcher/Dispatch;)Z", "GetShouldDrop_Lcom_tealium_dispatcher_Dispatch_Handler:Com.Tealium.Core.Validation.IDispatchValidatorInvoker, CalriZa.Platform.Android")]
		bool ShouldDrop (global::Com.Torvarel.Dispatcher.IDispatch? dispatch);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.validation']/interface[@name='DispatchValidator']/method[@name='shouldQueue' and count(parameter)=1 and parameter[1][@type='com.tealium.dispatcher.Dispatch']]"
		[Register ("shouldQueue", "(Lcom/tealium/dispatcher/Dispatch;)Z", "GetShouldQueue_Lcom_tealium_dispatcher_Dispatch_Handler:Com.Tealium.Core.Validation.IDispatchValidatorInvoker, CalriZa.Platform.Android")]
		bool ShouldQueue (global::Com.Torvarel.Dispatcher.IDispatch? dispatch);

	}
}
