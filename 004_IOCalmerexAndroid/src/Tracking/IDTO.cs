using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Tracking {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.tracking']/interface[@name='DTO']"
	[Register ("io/calmerex/android/tracking/DTO", "", "IO.Calmerex.Android.Tracking.IDTOInvoker")]
	[JavaTypeParameters (new string [] {"T"})]
	public interface IDTO : IJavaObject, IDisposable, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.tracking']/interface[@name='DTO']/method[@name='load' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("load", "(Lorg/json/JSONObject;)Ljava/lang/Object;", "GetLoad_Lorg_json_JSONObject_Handler:IO.Calmerex.Android.Tracking.IDTOInvoker, ElbeDor.Android.Core")]
		Java.Lang.Object? Load (Org.Json.JSONObject jsonObject);
	}
}
