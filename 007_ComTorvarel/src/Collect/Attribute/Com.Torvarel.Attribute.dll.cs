/*
 * Wraps a family of Java attribute classes: abstract BaseAttribute exposes getId, and each
 * subclass adds one typed getter returning a long, bool, double or string. Every type keeps its
 * own static XAPeerMembers keyed on its Java class name, and that object backs class_ref,
 * JniPeerMembers, ThresholdClass, ThresholdType and the JNI calls made through InstanceMethods.
 * Wrappers are built by the runtime through the (IntPtr, JniHandleOwnership) constructors, with
 * BaseAttributeInvoker as the concrete type available for the abstract base. MetricAttribute and
 * PropertyAttribute are left unsealed and carry callback plumbing, so managed subclasses can
 * override Value and have Java calls reach the override.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Torvarel.Collect.Attribute {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='BadgeAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/BadgeAttribute", DoNotGenerateAcw=true)]
	public sealed class BadgeAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute {
		/// <summary>
		/// Peer members for the Java BadgeAttribute class. BadgeAttribute adds no getters of its
		/// own, so all it exposes beyond these overrides is inherited from BaseAttribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/BadgeAttribute", typeof (BadgeAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='BadgeAttribute']"
		internal static new IntPtr class_ref {
			get {
				// Handle of the Java class, not of an instance; it hides the base type's static
				// class_ref.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and editor listings; it hands out this type's own peer members
		/// for JNI lookups on the wrapper.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members read from the same peer members, so they always describe the Java
		/// BadgeAttribute class and the managed BadgeAttribute type together.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime and this assembly create BadgeAttribute wrappers, always from an
		/// existing Java reference; transfer decides whether the wrapper takes ownership of it.
		/// </summary>
		internal BadgeAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='BaseAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/BaseAttribute", DoNotGenerateAcw=true)]
	public abstract class BaseAttribute : global::Java.Lang.Object {
		/// <summary>
		/// The Id getter below reads this static field directly, not the virtual JniPeerMembers
		/// property, so getId always resolves against the Java BaseAttribute class whatever the
		/// runtime subclass is.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/BaseAttribute", typeof (BaseAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='BaseAttribute']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected because BaseAttribute is abstract; only subclasses, the invoker included, can
		/// wrap a Java reference through it.
		/// </summary>
		protected BaseAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='BaseAttribute']/method[@name='getId' and count(parameter)=0]"
		public unsafe string? Id {
			// Maps the getter to Java getId with descriptor ()Ljava/lang/String;, meaning no
			// arguments and a String result. The empty third argument gives no callback connector,
			// matching a getter that is not virtual.
			[global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "")]
			get {
				// Calls BaseAttribute.getId non-virtually, so a Java subclass override of getId is
				// not reached. GetString turns the returned jstring into a .NET string, and
				// TransferLocalRef frees the JNI local reference afterwards.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// Concrete subclass registered under the same Java class name, giving the runtime a type it
	/// can instantiate when it must wrap a BaseAttribute that has no closer managed binding.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/BaseAttribute", DoNotGenerateAcw=true)]
	internal class BaseAttributeInvoker : BaseAttribute {
		/// <summary>
		/// Keyed on BaseAttribute's Java class but on the invoker's managed type, so JniPeerMembers
		/// and ThresholdType below report BaseAttributeInvoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/BaseAttribute", typeof (BaseAttributeInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime activates wrappers through this (IntPtr, JniHandleOwnership) constructor,
		/// and both values pass unchanged to BaseAttribute.
		/// </summary>
		public BaseAttributeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='DateAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/DateAttribute", DoNotGenerateAcw=true)]
	public sealed class DateAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute {
		/// <summary>
		/// Same peer-members pattern as the other attribute types, keyed on the Java DateAttribute
		/// class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/DateAttribute", typeof (DateAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='DateAttribute']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal DateAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='DateAttribute']/method[@name='getTime' and count(parameter)=0]"
		public unsafe long Time {
			// Descriptor ()J means no arguments and a 64-bit long result.
			[global::Android.Runtime.Register ("getTime", "()J", "")]
			get {
				// Returns the raw long from getTime unchanged. No conversion to a .NET date
				// happens here, so callers must interpret the number themselves.
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getTime.()J", this, null);
			}
		}
	}
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='FlagAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/FlagAttribute", DoNotGenerateAcw=true)]
	public sealed class FlagAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute {
		/// <summary>
		/// Peer members for the Java FlagAttribute class, shared by all its wrappers.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/FlagAttribute", typeof (FlagAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='FlagAttribute']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal FlagAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='FlagAttribute']/method[@name='getValue' and count(parameter)=0]"
		public unsafe bool Value {
			// Descriptor ()Z means no arguments and a boolean result. The empty connector leaves
			// Java callers no path into managed code.
			[global::Android.Runtime.Register ("getValue", "()Z", "")]
			get {
				// The JNI boolean from getValue comes back directly as a .NET bool.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("getValue.()Z", this, null);
			}
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='MetricAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/MetricAttribute", DoNotGenerateAcw=true)]
	public class MetricAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute {
		/// <summary>
		/// Cached callback delegate for getValue, shared by every MetricAttribute subclass; it
		/// stays null until GetGetValueHandler first runs.
		/// </summary>
		static Delegate? cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// This is the connector named in the Register attribute on Value. The runtime asks for it
		/// when a managed subclass is registered with Java, so Java's getValue can be routed to
		/// n_GetValue.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			// Wraps n_GetValue on the first request and reuses the delegate after that.
			// JNINativeWrapper.CreateDelegate adds the exception marshaling needed before control
			// returns to Java.
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Entry point Java calls: jnienv is the JNI environment and native__this is the Java
		/// object whose getValue ran. Its shape matches _JniMarshal_PP_D.
		/// </summary>
		static double n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed wrapper for the Java object. DoNotTransfer is used
			// because the reference belongs to the Java caller and must not be released here.
			global::Com.Torvarel.Collect.Attribute.MetricAttribute __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Collect.Attribute.MetricAttribute> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual Value, so a managed override supplies the result. For example, a
			// subclass whose Value returns 4.5 makes Java's getValue return 4.5.
			return __this.Value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Peer members for the Java MetricAttribute class; Value and the threshold members below
		/// all resolve through them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/MetricAttribute", typeof (MetricAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='MetricAttribute']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, unlike the internal constructors of the sealed types, so managed code can
		/// derive from MetricAttribute.
		/// </summary>
		protected MetricAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='MetricAttribute']/method[@name='getValue' and count(parameter)=0]"
		public unsafe virtual double Value {
			// Unlike the sealed getters, this registration names GetGetValueHandler as its
			// connector, which is what lets an override of Value be called from Java.
			[global::Android.Runtime.Register ("getValue", "()D", "GetGetValueHandler")]
			get {
				// Calls getValue virtually on the Java object. When the instance is a managed
				// subclass, the peer members make a non-virtual call to MetricAttribute.getValue
				// instead, so an override that calls base.Value does not loop back into itself.
				return _members.InstanceMethods.InvokeVirtualDoubleMethod ("getValue.()D", this, null);
			}
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='PropertyAttribute']"
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/PropertyAttribute", DoNotGenerateAcw=true)]
	public class PropertyAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute {
		/// <summary>
		/// Cached callback delegate for PropertyAttribute's getValue; it stays null until
		/// GetGetValueHandler first runs.
		/// </summary>
		static Delegate? cb_getValue;
#pragma warning disable 0169
		/// <summary>
		/// Same connector pattern as MetricAttribute, but it uses _JniMarshal_PP_L because the
		/// result is a Java object reference rather than a primitive.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Returns an IntPtr rather than a string because JNI passes the result back to Java as a
		/// java.lang.String reference.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the caller's reference to native__this untouched while its
			// managed wrapper is looked up.
			global::Com.Torvarel.Collect.Attribute.PropertyAttribute __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Collect.Attribute.PropertyAttribute> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString copies the managed string into a new Java String and returns its local
			// reference to the JNI caller.
			return global::Android.Runtime.JNIEnv.NewString (__this.Value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Peer members for the Java PropertyAttribute class, used by Value and by the threshold
		/// members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/PropertyAttribute", typeof (PropertyAttribute));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='PropertyAttribute']"
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so managed subclasses can wrap a Java reference and override Value.
		/// </summary>
		protected PropertyAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.attribute']/class[@name='PropertyAttribute']/method[@name='getValue' and count(parameter)=0]"
		public unsafe virtual string? Value {
			// The GetGetValueHandler connector lets Java reach a managed override of this getter
			// through n_GetValue.
			[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				// Calls getValue virtually, then GetString converts the returned reference to a
				// .NET string and TransferLocalRef releases that local reference once it has been
				// read.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getValue.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}

}
#pragma warning restore 1591
