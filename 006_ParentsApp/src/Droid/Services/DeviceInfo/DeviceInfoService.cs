/*
 * Reports the Android release string, one dot-separated piece of it, and whether the SDK level is
 * 33 or higher.
 */
using Android.OS;
using ParentsApp.Services.DeviceInfo;
using System;

namespace ParentsApp.Droid.Services.DeviceInfo
{
    public class DeviceInfoService : IDeviceInfoService
    {
        public string GetOsVersion()
        {
            return Build.VERSION.Release;
        }

        public string GetOsVersionSplitPeriod(int index)
        {
            // For example, release "12.1" with index 1 gives "1". An index past the last piece
            // throws; "13" has only index 0.
            return Build.VERSION.Release.Split(".")[index];
        }

        public bool IsAndroidApiLevel33OrUpper()
        {
            return ((int)Android.OS.Build.VERSION.SdkInt >= 33);
        }

    }
}
