/*
 * Mirrors a Java BuildConfig class in .NET: three constants copy its static fields, and the
 * remaining members tie the managed type to that Java class through one shared JniPeerMembers
 * instance. Because the values are C# const, callers get them inlined at compile time, so a change
 * here only reaches code that is rebuilt.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Torvarel.Bindings {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.bindings']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/tealium/bindings/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tealium.bindings']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tealium.bindings']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tealium.bindings']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "com.tealium.bindings";

		/// <summary>
		/// Created once per type and keyed on the JNI class name. class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType all read from it, so that string must match the Java
		/// class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/bindings/BuildConfig", typeof (BuildConfig));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.bindings']/class[@name='BuildConfig']"
		internal static new IntPtr class_ref {
			get {
				// Returns the JNI handle of the Java class itself, not of an instance; the new
				// modifier hides the base type's static class_ref.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds, both taken from the shared peer members.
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
		/// The runtime uses this to wrap an existing Java object, and transfer says whether the
		/// wrapper takes over the passed reference. Being internal, it cannot be called from
		/// outside this assembly.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
#pragma warning restore 1591
