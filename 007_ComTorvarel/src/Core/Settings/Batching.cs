/*
 * Wraps an existing Java Batching object so managed code can read and set its batch size, queue
 * size and expiration, and call its component and copy methods. Every member forwards through the
 * shared _members table. That table resolves each Java method from its name-and-signature key and
 * caches the ID for later calls. Instances only ever wrap a Java reference passed to the handle
 * constructor. Copy asks Java for another object and wraps the reference that Java returns.
 */
using System;
using Android.Runtime;
using Com.Torvarel.Dispatcher;
using Java.Interop;

namespace Com.Torvarel.Core.Settings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']"
	[Register("com/torvarel/core/settings/Batching", DoNotGenerateAcw = true)]
	public sealed class Batching : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/field[@name='maxBatchSize']"
		[Register("maxBatchSize")]
		public const int MaxBatchSize = 10;

		/// <summary>
		/// Handle of the Java class that _members resolved. The 'new' modifier hides the base
		/// member, so code in this type gets Batching's class and not Object's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared table makes the base class resolve its own calls against Batching
		/// and not against a general Object table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The base class reads this pair to compare the wrapper's runtime type with the bound Java
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Static and readonly, so every Batching wrapper shares one method-ID cache. It is
		/// initialized before the first member access, including the static class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/settings/Batching", typeof (Batching));

		/// <summary>
		/// Adopts a Java reference that already exists, and transfer decides how the handle is
		/// owned. No member here creates a new Java object from managed code.
		/// </summary>
		internal Batching (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='getBatchSize' and count(parameter)=0]"
		public unsafe int BatchSize
		{
			[Register ("getBatchSize", "()I", "")]
			get {
				const string __id = "getBatchSize.()I";
				// A nonvirtual call runs Batching's own getBatchSize. The class is sealed, so no
				// override could be skipped. The null argument pointer means the method takes no
				// parameters.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setBatchSize", "(I)V", "")]
			set {
				const string __id = "setBatchSize.(I)V";
				// The single int argument lives on the stack, so it needs no heap allocation or
				// pinning. It stays valid only for the call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='getExpiration' and count(parameter)=0]"
		public unsafe int Expiration
		{
			[Register ("getExpiration", "()I", "")]
			get {
				const string __id = "getExpiration.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setExpiration", "(I)V", "")]
			set {
				const string __id = "setExpiration.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='getMaxQueueSize' and count(parameter)=0]"
		public unsafe int MaxQueueSize
		{
			[Register ("getMaxQueueSize", "()I", "")]
			get {
				const string __id = "getMaxQueueSize.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setMaxQueueSize", "(I)V", "")]
			set {
				const string __id = "setMaxQueueSize.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()I", "")]
		public unsafe int Component1 ()
		{
			const string __id = "component1.()I";
			// Calls Java's component1 and returns its int unchanged. Nothing in this wrapper ties
			// the value to one of the named properties.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()I", "")]
		public unsafe int Component2 ()
		{
			const string __id = "component2.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()I", "")]
		public unsafe int Component3 ()
		{
			const string __id = "component3.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='Batching']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("copy", "(III)Lcom/torvarel/core/settings/Batching;", "")]
		public unsafe global::Com.Torvarel.Core.Settings.Batching Copy (int batchSize, int maxQueueSize, int expiration)
		{
			const string __id = "copy.(III)Lcom/torvarel/core/settings/Batching;";
			// Slot order must follow the (III) signature and the parameter list. Swapping two
			// slots would, for example, pass an expiration of 30 as the queue size, and nothing
			// would report it.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (batchSize);
			__args [1] = new JniArgumentValue (maxQueueSize);
			__args [2] = new JniArgumentValue (expiration);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// TransferLocalRef lets the wrapper adopt and release the local reference Java
			// returned, so repeated Copy calls don't pile up local references.
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.Batching> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
