using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Torvarel.Core {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='Collector']"
	[Register ("com/tealium/core/Collector", "", "Com.Tealium.Core.ICollectorInvoker")]
	public interface ICollector : global::Com.Torvarel.Core.IModule {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Collector']/method[@name='collect' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[Register ("collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCollect_Lkotlin_coroutines_Continuation_Handler:Com.Tealium.Core.ICollectorInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Collect (global::Kotlin.Coroutines.IContinuation? p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='CollectorFactory']"
	[Register ("com/tealium/core/CollectorFactory", "", "Com.Tealium.Core.ICollectorFactoryInvoker")]
	public interface ICollectorFactory : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='CollectorFactory']/method[@name='create' and count(parameter)=1 and parameter[1][@type='com.tealium.core.TealiumContext']]"
		[Register ("create", "(Lcom/tealium/core/TealiumContext;)Lcom/tealium/core/Collector;", "GetCreate_Lcom_tealium_core_TealiumContext_Handler:Com.Tealium.Core.ICollectorFactoryInvoker, CalriZa.Platform.Android")]
		global::Com.Torvarel.Core.ICollector? Create (global::Com.Torvarel.Core.TorvarelContext? context);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='DispatcherFactory']"
	[Register ("com/tealium/core/DispatcherFactory", "", "Com.Tealium.Core.IDispatcherFactoryInvoker")]
	public interface IDispatcherFactory : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='DispatcherFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='com.tealium.core.TealiumContext'] and parameter[2][@type='com.tealium.core.messaging.AfterDispatchSendCallbacks']]"
		[Register ("create", "(Lcom/tealium/core/TealiumContext;Lcom/tealium/core/messaging/AfterDispatchSendCallbacks;)Lcom/tealium/dispatcher/Dispatcher;", "GetCreate_Lcom_tealium_core_TealiumContext_Lcom_tealium_core_messaging_AfterDispatchSendCallbacks_Handler:Com.Tealium.Core.IDispatcherFactoryInvoker, CalriZa.Platform.Android")]
		global::Com.Torvarel.Dispatcher.IDispatcher? Create (global::Com.Torvarel.Core.TorvarelContext? context, global::Com.Torvarel.Core.Messaging.IAfterDispatchSendCallbacks? callbacks);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='Encoder']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/tealium/core/Encoder", "", "Com.Tealium.Core.IEncoderInvoker")]
	public interface IEncoder : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Encoder']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='com.tealium.core.TealiumConfig']]"
		[Register ("encode", "(Lcom/tealium/core/TealiumConfig;)Ljava/lang/String;", "GetEncode_Lcom_tealium_core_TealiumConfig_Handler:Com.Tealium.Core.IEncoderInvoker, CalriZa.Platform.Android")]
		string? Encode (global::Com.Torvarel.Core.TorvarelConfig? config);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Encoder']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='com.tealium.dispatcher.Dispatch']]"
		[Register ("encode", "(Lcom/tealium/dispatcher/Dispatch;)Ljava/lang/String;", "GetEncode_Lcom_tealium_dispatcher_Dispatch_Handler:Com.Tealium.Core.IEncoderInvoker, CalriZa.Platform.Android")]
		string? Encode (global::Com.Torvarel.Dispatcher.IDispatch? dispatch);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='Loader']"
	[Register ("com/tealium/core/Loader", "", "Com.Tealium.Core.ILoaderInvoker")]
	public interface ILoader : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Loader']/method[@name='loadFromAsset' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("loadFromAsset", "(Ljava/lang/String;)Ljava/lang/String;", "GetLoadFromAsset_Ljava_lang_String_Handler:Com.Tealium.Core.ILoaderInvoker, CalriZa.Platform.Android")]
		string? LoadFromAsset (string? fileName);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Loader']/method[@name='loadFromFile' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("loadFromFile", "(Ljava/io/File;)Ljava/lang/String;", "GetLoadFromFile_Ljava_io_File_Handler:Com.Tealium.Core.ILoaderInvoker, CalriZa.Platform.Android")]
		string? LoadFromFile (global::Java.IO.File? file);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Loader']/method[@name='loadFromUrl' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register ("loadFromUrl", "(Ljava/net/URL;)Ljava/lang/Object;", "GetLoadFromUrl_Ljava_net_URL_Handler:Com.Tealium.Core.ILoaderInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? LoadFromUrl (global::Java.Net.URL? url);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.core']/interface[@name='Logging']"
	[Register ("com/tealium/core/Logging", "", "Com.Tealium.Core.ILoggingInvoker")]
	public interface ILogging : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Logging']/method[@name='dev' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("dev", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDev_Ljava_lang_String_Ljava_lang_String_Handler:Com.Tealium.Core.ILoggingInvoker, CalriZa.Platform.Android")]
		void Dev (string? tag, string? msg);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Logging']/method[@name='prod' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("prod", "(Ljava/lang/String;Ljava/lang/String;)V", "GetProd_Ljava_lang_String_Ljava_lang_String_Handler:Com.Tealium.Core.ILoggingInvoker, CalriZa.Platform.Android")]
		void Prod (string? tag, string? msg);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core']/interface[@name='Logging']/method[@name='qa' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("qa", "(Ljava/lang/String;Ljava/lang/String;)V", "GetQa_Ljava_lang_String_Ljava_lang_String_Handler:Com.Tealium.Core.ILoggingInvoker, CalriZa.Platform.Android")]
		void Qa (string? tag, string? msg);

	}

}
#pragma warning restore 1591
