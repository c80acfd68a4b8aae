/*
 * Declares the inverse of IDeserializer: a Java interface whose single Serialize method takes an
 * object of type T, seen here as Java.Lang.Object, and returns a nullable string.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence
{
	/// <summary>
	/// Type parameter T is erased in the JNI signature (Ljava/lang/Object;)Ljava/lang/String;.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/persistence/Serializer", "", "Com.Tealium.Core.Persistence.ISerializerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ISerializer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='Serializer']/method[@name='serialize' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("serialize", "(Ljava/lang/Object;)Ljava/lang/String;", "GetSerialize_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.ISerializerInvoker, CalriZa.Platform.Android")]
		string? Serialize (global::Java.Lang.Object? value);

	}
}
