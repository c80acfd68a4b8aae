/*
 * Sizes a pickup info cell by platform once its XAML has loaded: on iOS it sets a fixed row
 * height, and on Android it fits the cell to the screen width; its overrides only pass through to
 * the base cell.
 */
using FFImageLoading.Maui;
using ParentsApp.Common;
using ParentsApp.Controls;
namespace ParentsApp.Views.Home.InfoArea.PickUp;

public partial class OneCellItemRenderer : VirtualViewCell
{
    public OneCellItemRenderer()
    {
        // Must run first, since it creates the grid that the sizing below changes.
        InitializeComponent();

        if (DeviceUtils.IsIOS())
        {
            grid.HeightRequest = IOSInfoAreaSizeConst.PICKUP_ONE_CELL_H;
        }

        if (DeviceUtils.IsAndroid())
        {

            double pixels = DeviceDisplay.Current.MainDisplayInfo.Density;
            // Converts the pixel width to device-independent units and subtracts the side margins;
            // for example, 1080 px at density 3 with 8+8 margins gives 344.
            grid.WidthRequest = DeviceDisplay.Current.MainDisplayInfo.Width / pixels - (grid.Margin.Left + grid.Margin.Right);
        }
    }

    /// <summary>
    /// OnBindingContextChanged
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
    }
    
    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    protected override void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanging(propertyName);
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
    }
}
