// Stand-in for MAUI's Android-only Microsoft.Maui.MauiApplication: the Android application class of
// a MAUI app. Android creates it, then calls OnCreate, which builds the MauiApp from CreateMauiApp
// and resolves the app's IApplication from its services.
using System;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
	public abstract class MauiApplication : Android.App.Application
	{
		protected MauiApplication (IntPtr handle, JniHandleOwnership ownership) : base (handle, ownership)
		{
			Current = this;
		}

		public static MauiApplication Current { get; private set; }

		public IServiceProvider Services { get; protected set; }

		public IApplication Application { get; protected set; }

		protected abstract MauiApp CreateMauiApp ();

		public override void OnCreate ()
		{
			var mauiApp = CreateMauiApp ();
			Services = mauiApp.Services;
			Application = Services.GetRequiredService<IApplication> ();
			base.OnCreate ();
		}
	}
}
