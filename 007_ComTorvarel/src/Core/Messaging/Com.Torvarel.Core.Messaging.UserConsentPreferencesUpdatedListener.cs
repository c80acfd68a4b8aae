/*
 * Declares a single-method Java callback interface that also extends IListener, so an
 * implementation has the type ISubscribable.Subscribe accepts. OnUserConsentPreferencesUpdated
 * receives the consent preferences and the consent management policy in one call. Both arguments
 * are nullable on the managed side, so an implementation should check each one before using it.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// The JNI signature lists the two parameters in the same order as the managed method,
	/// preferences first and policy second, and returns void, so the callback cannot hand a value
	/// back to the Java caller.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/UserConsentPreferencesUpdatedListener", "", "Com.Tealium.Core.Messaging.IUserConsentPreferencesUpdatedListenerInvoker")]
	public interface IUserConsentPreferencesUpdatedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='UserConsentPreferencesUpdatedListener']/method[@name='onUserConsentPreferencesUpdated' and count(parameter)=2 and parameter[1][@type='com.tealium.core.consent.UserConsentPreferences'] and parameter[2][@type='com.tealium.core.consent.ConsentManagementPolicy']]"
		[Register ("onUserConsentPreferencesUpdated", "(Lcom/tealium/core/consent/UserConsentPreferences;Lcom/tealium/core/consent/ConsentManagementPolicy;)V", "GetOnUserConsentPreferencesUpdated_Lcom_tealium_core_consent_UserConsentPreferences_Lcom_tealium_core_consent_ConsentManagementPolicy_Handler:Com.Tealium.Core.Messaging.IUserConsentPreferencesUpdatedListenerInvoker, CalriZa.Platform.Android")]
		void OnUserConsentPreferencesUpdated (global::Com.Torvarel.Core.Consent.UserConsentPreferences? userConsentPreferences, global::Com.Torvarel.Core.Consent.IConsentManagementPolicy? policy);

	}
}
