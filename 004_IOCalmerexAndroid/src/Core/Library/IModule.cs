using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='Module']"
	[Register ("io/calmerex/android/core/library/Module", "", "IO.Calmerex.Android.Core.Library.IModuleInvoker")]
	public interface IModule : IJavaObject, IDisposable, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='Module']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// The connector names the invoker type and the ElbeDor.Android.Core assembly; renaming
			// either breaks how Java's getName reaches this getter.
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:IO.Calmerex.Android.Core.Library.IModuleInvoker, ElbeDor.Android.Core")]
			get;
		}
	}
}
