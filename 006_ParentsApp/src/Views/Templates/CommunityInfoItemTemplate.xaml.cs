/*
 * Loads the XAML layout, then on Android narrows the grid to the screen width minus its side
 * margins.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;

namespace ParentsApp.Views.Templates
{
    public partial class CommunityInfoItemTemplate : ContentView
    {
        public CommunityInfoItemTemplate()
        {
            InitializeComponent();

            // Androidの場合、デバイス幅を超えないように調整
            if (DeviceUtils.IsAndroid())
            {
                var scale = DeviceDisplay.Current.MainDisplayInfo.Density;
                // Pixels divided by density give layout units: 1080 px at density 3 is 360, and
                // minus margins of 10+10 that gives 340.
                grid.WidthRequest = DeviceDisplay.Current.MainDisplayInfo.Width / scale - (grid.Margin.Left + grid.Margin.Right);
            }
        }
    }
}
