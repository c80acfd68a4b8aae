using System;
using Android.Runtime;

namespace Com.Torvarel.Core
{
	/// <summary>
	/// Binds Module, the base of every part of the library. Each has a name and can be switched off.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/Module", "", "Com.Torvarel.Core.IModuleInvoker")]
	public interface IModule : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Module']/method[@name='getEnabled' and count(parameter)=0]"
		bool Enabled {
			[Register ("getEnabled", "()Z", "GetGetEnabledHandler:Com.Torvarel.Core.IModuleInvoker, CalriZa.Platform.Android")] get;
			[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:Com.Torvarel.Core.IModuleInvoker, CalriZa.Platform.Android")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Module']/method[@name='getName' and count(parameter)=0]"
		string? Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Torvarel.Core.IModuleInvoker, CalriZa.Platform.Android")] get;
		}

	}
}
