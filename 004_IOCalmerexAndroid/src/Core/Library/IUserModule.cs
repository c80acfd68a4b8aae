using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='UserModule']"
	[Register ("io/calmerex/android/core/library/UserModule", "", "IO.Calmerex.Android.Core.Library.IUserModuleInvoker")]
	public interface IUserModule : IJavaObject, IDisposable, IJavaPeerable, IModule {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='UserModule']/method[@name='renewVisitorId' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("renewVisitorId", "(Ljava/lang/String;Ljava/lang/String;)V", "GetRenewVisitorId_Ljava_lang_String_Ljava_lang_String_Handler:IO.Calmerex.Android.Core.Library.IUserModuleInvoker, ElbeDor.Android.Core")]
		void RenewVisitorId (string? current, string? previous);
	}
}
