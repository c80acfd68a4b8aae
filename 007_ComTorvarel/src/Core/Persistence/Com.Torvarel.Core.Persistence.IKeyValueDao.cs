using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence
{
	/// <summary>
	/// Binds KeyValueDao&lt;K, T&gt;. Type parameters are erased, so keys and items cross as
	/// Java.Lang.Object and results must be cast. All maps from a java.util.Map and Keys from a
	/// java.util.List, both exposed through non-generic .NET collection interfaces. Insert, Update
	/// and Upsert take an item rather than a key and value, so the key has to come from within the
	/// item.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/persistence/KeyValueDao", "", "Com.Tealium.Core.Persistence.IKeyValueDaoInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"K", "T"})]
	public interface IKeyValueDao : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Get-only, mapped to getAll with no arguments; the result may be null.
		global::System.Collections.IDictionary? All {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='getAll' and count(parameter)=0]"
			[Register ("getAll", "()Ljava/util/Map;", "GetGetAllHandler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void Clear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='K']]"
		[Register ("contains", "(Ljava/lang/Object;)Z", "GetContains_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		bool Contains (global::Java.Lang.Object? key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='count' and count(parameter)=0]"
		[Register ("count", "()I", "GetCountHandler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		int Count ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='K']]"
		[Register ("delete", "(Ljava/lang/Object;)V", "GetDelete_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void Delete (global::Java.Lang.Object? key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='get' and count(parameter)=1 and parameter[1][@type='K']]"
		[Register ("get", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Get (global::Java.Lang.Object? key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='insert' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("insert", "(Ljava/lang/Object;)V", "GetInsert_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void Insert (global::Java.Lang.Object? item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='keys' and count(parameter)=0]"
		[Register ("keys", "()Ljava/util/List;", "GetKeysHandler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		global::System.Collections.IList? Keys ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='purgeExpired' and count(parameter)=0]"
		[Register ("purgeExpired", "()V", "GetPurgeExpiredHandler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void PurgeExpired ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='update' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("update", "(Ljava/lang/Object;)V", "GetUpdate_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void Update (global::Java.Lang.Object? item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.persistence']/interface[@name='KeyValueDao']/method[@name='upsert' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("upsert", "(Ljava/lang/Object;)V", "GetUpsert_Ljava_lang_Object_Handler:Com.Tealium.Core.Persistence.IKeyValueDaoInvoker, CalriZa.Platform.Android")]
		void Upsert (global::Java.Lang.Object? item);

	}
}
