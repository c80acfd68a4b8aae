/*
 * Declares a Java interface that stores Dispatch objects. EnqueueDispatch adds one, and
 * DequeueDispatches returns a nullable array whose elements may also be null, so both the array
 * and each entry need a null check. PurgeUserNotConsented takes a Dispatch, and Update takes an
 * int and a float with JNI signature (IF)V. EnqueueDispatch and PurgeUserNotConsented declare a
 * non-nullable Dispatch, unlike the nullable parameters elsewhere, so callers should not pass null
 * to them.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Data
{
	/// <summary>
	/// Maps IDispatchStore to its Java type and invoker. The [ in dequeueDispatches' JNI return
	/// type marks a Java array, which the binding surfaces as a managed array of Dispatch.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/data/DispatchStore", "", "Com.Tealium.Internal.Data.IDispatchStoreInvoker")]
	public interface IDispatchStore : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Count has only a getter, bound to Java getCount with signature ()I. Its value is read
		/// across JNI on each access and cannot be set from managed code.
		/// </summary>
		int Count {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.data']/interface[@name='DispatchStore']/method[@name='getCount' and count(parameter)=0]"
			[Register ("getCount", "()I", "GetGetCountHandler:Com.Tealium.Internal.Data.IDispatchStoreInvoker, CalriZa.Platform.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.data']/interface[@name='DispatchStore']/method[@name='dequeueDispatches' and count(parameter)=0]"
		[Register ("dequeueDispatches", "()[Lcom/tealium/internal/data/Dispatch;", "GetDequeueDispatchesHandler:Com.Tealium.Internal.Data.IDispatchStoreInvoker, CalriZa.Platform.Android")]
		global::Com.Torvarel.Internal.Data.Dispatch?[]? DequeueDispatches ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.data']/interface[@name='DispatchStore']/method[@name='enqueueDispatch' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("enqueueDispatch", "(Lcom/tealium/internal/data/Dispatch;)V", "GetEnqueueDispatch_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Data.IDispatchStoreInvoker, CalriZa.Platform.Android")]
		void EnqueueDispatch (global::Com.Torvarel.Internal.Data.Dispatch p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.data']/interface[@name='DispatchStore']/method[@name='purgeUserNotConsented' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("purgeUserNotConsented", "(Lcom/tealium/internal/data/Dispatch;)V", "GetPurgeUserNotConsented_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Data.IDispatchStoreInvoker, CalriZa.Platform.Android")]
		void PurgeUserNotConsented (global::Com.Torvarel.Internal.Data.Dispatch p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.data']/interface[@name='DispatchStore']/method[@name='update' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register ("update", "(IF)V", "GetUpdate_IFHandler:Com.Tealium.Internal.Data.IDispatchStoreInvoker, CalriZa.Platform.Android")]
		void Update (int p0, float p1);

	}
}
