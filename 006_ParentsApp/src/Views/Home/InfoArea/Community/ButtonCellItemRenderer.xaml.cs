/*
 * Cell view for a button row in the community list. After loading its XAML, on Android it sets its
 * grid's width to the full display width in device-independent units. The other overrides only
 * call the VirtualViewCell base.
 */
using System.Runtime.CompilerServices;
using ParentsApp.Common;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Home.InfoArea.Community;

public partial class ButtonCellItemRenderer : VirtualViewCell {

    public ButtonCellItemRenderer() {
        // The grid is created by the XAML loaded here, so this call must stay above the width
        // adjustment.
        InitializeComponent();

        // Grid内のオブジェクトが無い場合はここで調整(文言が変わる場合は必須)
        if (DeviceUtils.IsAndroid()) {
            var density = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo.Density;
            // MainDisplayInfo.Width is in pixels, so dividing by Density gives device-independent
            // units; for example, 1080 at density 2.625 gives about 411.4.
            grid.WidthRequest = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo.Width / density;
        }
    }

    protected override void OnBindingContextChanged() {
        base.OnBindingContextChanged();
    }

    /// <param name="propertyName"></param>
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null) {
        base.OnPropertyChanged(propertyName);
    }

    /// <param name="propertyName"></param>
    protected override void OnPropertyChanging([CallerMemberName] string? propertyName = null) {
        base.OnPropertyChanging(propertyName);
    }

    protected override void OnParentSet() {
        base.OnParentSet();

    }


}
