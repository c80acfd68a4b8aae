using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']"
	[Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", "", "Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker")]
	public interface IAppsFlyerInAppPurchaseValidatorListener : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']/method[@name='onValidateInApp' and count(parameter)=0]"
		[Register ("onValidateInApp", "()V", "GetOnValidateInAppHandler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, AppsFlyerBC.Android")]
		void OnValidateInApp ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']/method[@name='onValidateInAppFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onValidateInAppFailure", "(Ljava/lang/String;)V", "GetOnValidateInAppFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, AppsFlyerBC.Android")]
		void OnValidateInAppFailure (string p0);
	}
}
