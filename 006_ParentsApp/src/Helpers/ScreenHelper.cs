namespace ParentsApp.Droid.Helpers;

/// <summary>
/// Android の画面寸法（ピクセル）と MAUI の座標（デバイス非依存単位）の換算。
/// </summary>
public static class ScreenHelper
{
    /// <summary>
    /// Android のステータスバーの高さ（dp）
    /// </summary>
    private const double STATUS_BAR_HEIGHT_DP = 24;

    /// <summary>
    /// Android のナビゲーションバーの高さ（dp）
    /// </summary>
    private const double NAVIGATION_BAR_HEIGHT_DP = 48;

    /// <summary>
    /// ステータスバーの高さ（ピクセル）
    /// </summary>
    public static int GetStatusBarHeight()
    {
        return (int)Math.Round(STATUS_BAR_HEIGHT_DP * DeviceDisplay.Current.MainDisplayInfo.Density);
    }

    /// <summary>
    /// ナビゲーションバーの高さ（ピクセル）
    /// </summary>
    public static int GetNavigationBarHeight()
    {
        return (int)Math.Round(NAVIGATION_BAR_HEIGHT_DP * DeviceDisplay.Current.MainDisplayInfo.Density);
    }

    /// <summary>
    /// Android のピクセル座標を MAUI の座標に換算する。例：密度 3.0 で 72 ピクセルは 24。
    /// </summary>
    /// <param name="androidCoord">ピクセル座標</param>
    public static double ConvertAndroidCoordToXamCoord(double androidCoord)
    {
        return androidCoord / DeviceDisplay.Current.MainDisplayInfo.Density;
    }
}
