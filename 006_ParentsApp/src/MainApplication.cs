/*
 * Android entry point that registers platform service implementations with the MAUI
 * DependencyService before building the MauiApp, so shared code resolving those services gets the
 * Android versions.
 */
using Android.App;
using Android.Runtime;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

using Droid = ParentsApp.Droid;

namespace ParentsApp
{
    [Application]
    public class MainApplication : MauiApplication
    {
        /// <summary>
        /// Registration runs before MauiProgram.CreateMauiApp so the services exist once app
        /// construction starts; reversing the order could leave early lookups without an
        /// implementation.
        /// </summary>
        protected override MauiApp CreateMauiApp()
        {
            RegisterDependency();
            return MauiProgram.CreateMauiApp();
        }

        /// <summary>
        /// The Android runtime needs this constructor to wrap the native JNI handle; it only
        /// forwards to the base class.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        /// <summary>
        /// Each call registers one concrete Droid class by type; DependencyService matches it to
        /// the interfaces it implements and creates the instance on first request.
        /// </summary>
        protected void RegisterDependency()
        {
            DependencyService.Register<Droid.Services.CameraService>();
            DependencyService.Register<Droid.Services.CookieService>();
            DependencyService.Register<Droid.Services.MessageService>();
            DependencyService.Register<Droid.Services.NotificationService>();
            DependencyService.Register<Droid.Services.PlatformDirectoryService>();
            DependencyService.Register<Droid.Services.Analytics.FirebaseAnalyticsService>();
            DependencyService.Register<Droid.Services.AppsFlyer.AppsFlyerService>();
            DependencyService.Register<Droid.Services.CameraRoll.CameraRollService>();
            DependencyService.Register<Droid.Services.ClipBoardService>();
            DependencyService.Register<Droid.Services.Crashlytics.CrashlyticsService>();
            DependencyService.Register<Droid.Services.DeviceInfo.DeviceInfoService>();
            DependencyService.Register<Droid.Services.Calmerex.CalmerexService>();
            DependencyService.Register<Droid.Services.LocalPush.LocalPushService>();
            DependencyService.Register<Droid.Services.PhoneCall.PhoneCallService>();
            DependencyService.Register<Droid.Services.Photo.PhotoService>();
            DependencyService.Register<Droid.Services.Deserializer.Deserializer>();
            DependencyService.Register<Droid.Services.DeviceSafeInsetsService>();
        }
    }
}
