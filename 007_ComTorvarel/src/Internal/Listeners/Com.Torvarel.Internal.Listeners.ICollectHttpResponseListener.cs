/*
 * Declares an IBackgroundListener callback with one void method that takes five values: two
 * nullable strings, an int, a nullable map from string to nullable string lists, and a nullable
 * byte array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature (Ljava/lang/String;Ljava/lang/String;ILjava/util/Map;[B)V fixes the
	/// argument order. The map is a Java Map of String to List of String, surfaced as
	/// IDictionary&lt;string, IList&lt;string&gt;?&gt;, and [B is the Java byte array, surfaced as
	/// byte[].
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/CollectHttpResponseListener", "", "Com.Tealium.Internal.Listeners.ICollectHttpResponseListenerInvoker")]
	public interface ICollectHttpResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='CollectHttpResponseListener']/method[@name='onCollectHttpResponse' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.util.Map&lt;java.lang.String, java.util.List&lt;java.lang.String&gt;&gt;'] and parameter[5][@type='byte[]']]"
		[Register ("onCollectHttpResponse", "(Ljava/lang/String;Ljava/lang/String;ILjava/util/Map;[B)V", "GetOnCollectHttpResponse_Ljava_lang_String_Ljava_lang_String_ILjava_util_Map_arrayBHandler:Com.Tealium.Internal.Listeners.ICollectHttpResponseListenerInvoker, CalriZa.Platform.Android")]
		void OnCollectHttpResponse (string? p0, string? p1, int p2, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>?>? p3, byte[]? p4);

	}
}
