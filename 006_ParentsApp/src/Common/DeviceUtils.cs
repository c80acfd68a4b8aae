/*
 * Reports whether the app runs on iOS or Android by comparing MAUI's current device platform.
 */
using Microsoft.Maui.Devices;

namespace ParentsApp.Common
{
    public class DeviceUtils
    {
        public static bool IsIOS()
        {
            return DeviceInfo.Current.Platform == DevicePlatform.iOS;
        }

        public static bool IsAndroid()
        {
            return DeviceInfo.Current.Platform == DevicePlatform.Android;
        }
    }
}
