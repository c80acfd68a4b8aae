/*
 * A community list cell that loads its XAML and, on Android only, fixes the grid's width to the
 * screen width minus the grid's side margins.
 */
using CommunityToolkit.Maui.Views;
using ParentsApp.Common;

namespace ParentsApp.Views.Home.InfoArea.Community;

public partial class OneCellItemRenderer : VirtualViewCell
{
    #region コンストラクタ
    public OneCellItemRenderer()
    {
        InitializeComponent();

        // width直接指定
        if (DeviceUtils.IsAndroid())
        {
            double density = DeviceDisplay.Current.MainDisplayInfo.Density;
            // Width is in pixels, so dividing by density gives layout units; for example, 1080 at
            // density 2.75 gives about 392.7, and margins of 8 and 8 leave 376.7.
            grid.WidthRequest = (DeviceDisplay.Current.MainDisplayInfo.Width / density) - (grid.Margin.Left + grid.Margin.Right);
        }
    }
    #endregion
    /// <summary>
    /// Each override here only calls the base.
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
