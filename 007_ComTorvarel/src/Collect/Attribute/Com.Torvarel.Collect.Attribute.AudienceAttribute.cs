using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Collect.Attribute
{
	/// <summary>
	/// Binds AudienceAttribute, the audiences of a visitor, as AudienceUpdateListener receives it.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/collect/attribute/AudienceAttribute", DoNotGenerateAcw=true)]
	public sealed class AudienceAttribute : global::Com.Torvarel.Collect.Attribute.BaseAttribute
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tealium/collect/attribute/AudienceAttribute", typeof (AudienceAttribute));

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

		internal AudienceAttribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
