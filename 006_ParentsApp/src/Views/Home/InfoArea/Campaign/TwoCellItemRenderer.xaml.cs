/*
 * A list cell that, on Android, sizes its grid to the screen width minus the grid's own side
 * margins; the overrides below only forward to VirtualViewCell.
 */
using ParentsApp.Common;

namespace ParentsApp.Views.Home.InfoArea.Campaign;

public partial class TwoCellItemRenderer : VirtualViewCell
{
	public TwoCellItemRenderer()
	{
		InitializeComponent();

        // This runs after InitializeComponent so that grid and its margin from the XAML already
        // exist, and other platforms keep the width the layout gives.
        if(DeviceUtils.IsAndroid())
        {
			// The width is in physical pixels and is divided by density to get units, for example
			// 1080 / 2.75 ≈ 392.7, minus 8 + 8 margin ≈ 376.7.
			double density = DeviceDisplay.Current.MainDisplayInfo.Density;
			grid.WidthRequest = DeviceDisplay.Current.MainDisplayInfo.Width / density - (grid.Margin.Left + grid.Margin.Right);
        }
	}

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
    }

    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    protected override void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanging(propertyName);
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
    }
}
