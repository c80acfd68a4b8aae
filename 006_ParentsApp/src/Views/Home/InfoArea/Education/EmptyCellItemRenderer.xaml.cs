/*
 * Builds the XAML-defined cell and, on iOS only, fixes its container height from a shared size
 * constant; the remaining overrides just forward to the base class.
 */
#pragma warning disable

namespace ParentsApp.Views.Home.InfoArea.Education;

public partial class EmptyCellItemRenderer : global::Microsoft.Maui.Controls.VirtualViewCell
{
    public EmptyCellItemRenderer()
    {
        // InitializeComponent must run first, because it creates MainContainer, which the iOS
        // branch below then resizes.
        InitializeComponent();
        if (Common.DeviceUtils.IsIOS())
        {
            MainContainer.HeightRequest = Common.IOSInfoAreaSizeConst.EDUCATION_EMPTY_CELL_H;
        }
    }
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
    }
    protected override void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }
    protected override void OnPropertyChanging([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanging(propertyName);
    }
    protected override void OnParentSet()
    {
        base.OnParentSet();
    }
}
#pragma warning restore
