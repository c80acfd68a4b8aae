/*
 * Declares a Java interface with type parameter T that bundles a serializer and a deserializer.
 * They are exposed as two read-only nullable properties bound to getSerializer and
 * getDeserializer.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence
{
	/// <summary>
	/// Maps ISerde to its Java type. T is recorded only by the following attribute, so managed code
	/// sees untyped objects.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/persistence/Serde", "", "Com.Tealium.Core.Persistence.ISerdeInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ISerde : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// A nullable IDeserializer, read through Java getDeserializer, with no setter.
		global::Com.Torvarel.Core.Persistence.IDeserializer? Deserializer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='Serde']/method[@name='getDeserializer' and count(parameter)=0]"
			[Register ("getDeserializer", "()Lcom/tealium/core/persistence/Deserializer;", "GetGetDeserializerHandler:Com.Tealium.Core.Persistence.ISerdeInvoker, CalriZa.Platform.Android")] get;
		}

		// The matching ISerializer, read through getSerializer. Each of the two properties is
		// fetched by its own JNI call.
		global::Com.Torvarel.Core.Persistence.ISerializer? Serializer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='Serde']/method[@name='getSerializer' and count(parameter)=0]"
			[Register ("getSerializer", "()Lcom/tealium/core/persistence/Serializer;", "GetGetSerializerHandler:Com.Tealium.Core.Persistence.ISerdeInvoker, CalriZa.Platform.Android")] get;
		}
	}
}
