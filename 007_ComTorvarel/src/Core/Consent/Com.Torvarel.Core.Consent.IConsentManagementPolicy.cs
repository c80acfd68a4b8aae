using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Consent
{
	/// <summary>
	/// Binds ConsentManagementPolicy, the policy that consent listeners receive with the preferences.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/consent/ConsentManagementPolicy", "", "Com.Torvarel.Core.Consent.IConsentManagementPolicyInvoker")]
	public interface IConsentManagementPolicy : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
	}
}
