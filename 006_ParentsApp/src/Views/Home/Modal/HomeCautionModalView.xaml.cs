/*
 * Popup page that sets its main frame's width to 340 device-independent units on Android displays
 * wider than 360.
 */
using Mopups.Pages;
using ParentsApp.Common;
using ParentsApp.ViewModels.Home.Modal;

namespace ParentsApp.Views.Home.Modal;

public partial class HomeCautionModalView : PopupPage
{
    private static readonly double THRESHOLD_ANDROID = 340;

    public HomeCautionModalView()
	{
		InitializeComponent ();

        var screenDensity = DeviceDisplay.Current.MainDisplayInfo.Density;
        // Pixel width divided by density gives device-independent width, e.g. 1080 / 2.625 ≈ 411,
        // which passes the 360 check below.
        var deviceWidthInDip = DeviceDisplay.Current.MainDisplayInfo.Width / screenDensity;

        if (DeviceUtils.IsAndroid() && deviceWidthInDip > THRESHOLD_ANDROID + 20)
        {
            MainFrame.WidthRequest = THRESHOLD_ANDROID;
        }
	}
}
