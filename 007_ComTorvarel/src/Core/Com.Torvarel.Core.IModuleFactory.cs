using System;
using Android.Runtime;

namespace Com.Torvarel.Core
{
	/// <summary>
	/// Binds ModuleFactory, which creates a Module from a TorvarelContext.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/ModuleFactory", "", "Com.Torvarel.Core.IModuleFactoryInvoker")]
	public interface IModuleFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ModuleFactory']/method[@name='create' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.TorvarelContext']]"
		[Register ("create", "(Lcom/torvarel/core/TorvarelContext;)Lcom/torvarel/core/Module;", "GetCreate_Lcom_torvarel_core_TorvarelContext_Handler:Com.Torvarel.Core.IModuleFactoryInvoker, CalriZa.Platform.Android")]
		global::Com.Torvarel.Core.IModule? Create (global::Com.Torvarel.Core.TorvarelContext? context);

	}
}
