using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='DeepLinkModule']"
	[Register ("io/calmerex/android/core/library/DeepLinkModule", "", "IO.Calmerex.Android.Core.Library.IDeepLinkModuleInvoker")]
	public interface IDeepLinkModule : IJavaObject, IDisposable, IJavaPeerable, IModule {
	}
}
