/*
 * Declares a Java interface with one method, Deserialize, that turns a nullable string into an
 * object of Java type T. On the managed side that object is returned as a nullable
 * Java.Lang.Object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence
{
	/// <summary>
	/// The JNI signature (Ljava/lang/String;)Ljava/lang/Object; shows T erased to Object.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/persistence/Deserializer", "", "Com.Tealium.Core.Persistence.IDeserializerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IDeserializer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='Deserializer']/method[@name='deserialize' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deserialize", "(Ljava/lang/String;)Ljava/lang/Object;", "GetDeserialize_Ljava_lang_String_Handler:Com.Tealium.Core.Persistence.IDeserializerInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Deserialize (string? value);

	}
}
