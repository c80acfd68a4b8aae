using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']"
	[Register ("com/appsflyer/AppsFlyerConversionListener", "", "Com.Appsflyer.IAppsFlyerConversionListenerInvoker")]
	public interface IAppsFlyerConversionListener : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onAppOpenAttribution' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("onAppOpenAttribution", "(Ljava/util/Map;)V", "GetOnAppOpenAttribution_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerBC.Android")]
		void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onAttributionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onAttributionFailure", "(Ljava/lang/String;)V", "GetOnAttributionFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerBC.Android")]
		void OnAttributionFailure (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onConversionDataFail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onConversionDataFail", "(Ljava/lang/String;)V", "GetOnConversionDataFail_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerBC.Android")]
		void OnConversionDataFail (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onConversionDataSuccess' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("onConversionDataSuccess", "(Ljava/util/Map;)V", "GetOnConversionDataSuccess_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, AppsFlyerBC.Android")]
		void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? p0);
	}
}
