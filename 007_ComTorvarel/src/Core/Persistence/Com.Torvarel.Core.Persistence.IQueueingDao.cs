/*
 * Extends IKeyValueDao with queue operations for a Java interface declared with type parameters K
 * and T. The generics are erased on the managed side: items arrive and leave as Java.Lang.Object
 * and lists as non-generic IList, so callers must cast. Dequeue has two overloads. With no
 * argument it returns one nullable object, and with an int count it returns a list. Enqueue
 * likewise has a list overload and a single-item overload, which JNI tells apart by signature,
 * (Ljava/util/List;)V versus (Ljava/lang/Object;)V. Resize takes an int size.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence
{
	/// <summary>
	/// The JavaTypeParameters attribute on the next line records the Java generics K and T, which
	/// the managed interface cannot express. The invoker named in Register wraps Java
	/// implementations of this interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/persistence/QueueingDao", "", "Com.Tealium.Core.Persistence.IQueueingDaoInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"K", "T"})]
	public interface IQueueingDao : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Persistence.IKeyValueDao
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='QueueingDao']/method[@name='dequeue' and count(parameter)=0]"
		[Register ("dequeue", "()Ljava/lang/Object;", "GetDequeueHandler:Com.Tealium.Core.Persistence.IQueueingDaoInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Dequeue ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='QueueingDao']/method[@name='dequeue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("dequeue", "(I)Ljava/util/List;", "GetDequeue_IHandler:Com.Tealium.Core.Persistence.IQueueingDaoInvoker, CalriZa.Platform.Android")]
		global::System.Collections.IList? Dequeue (int count);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='QueueingDao']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;T&gt;']]"
		[Register ("enqueue", "(Ljava/util/List;)V", "GetEnqueue_Ljava_util_List_Handler:Com.Tealium.Core.Persistence.IQueueingDaoInvoker, CalriZa.Platform.Android")]
		void Enqueue (global::System.Collections.IList? items);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='QueueingDao']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("enqueue", "(Ljava/lang/Object;)V", "GetEnqueue_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IQueueingDaoInvoker, CalriZa.Platform.Android")]
		void Enqueue (global::Java.Lang.Object? item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='QueueingDao']/method[@name='resize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("resize", "(I)V", "GetResize_IHandler:Com.Tealium.Core.Persistence.IQueueingDaoInvoker, CalriZa.Platform.Android")]
		void Resize (int size);

	}
}
