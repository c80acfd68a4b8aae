/*
 * Title cell for the education list. After loading its XAML, on iOS it forces the main container
 * to a fixed height; on other platforms the layout decides the height. The other overrides only
 * call the VirtualViewCell base.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using ParentsApp.Common;

namespace ParentsApp.Views.Home.InfoArea.Education;

/// <summary>
/// 教育一覧のタイトルCell
/// </summary>
public partial class TitleCellItemRenderer : VirtualViewCell {

    public TitleCellItemRenderer() {
        InitializeComponent();

        // iOSではセルの高さを強制的に調整
        if (DeviceUtils.IsIOS()) {
            // MainContainer exists only once InitializeComponent has run, so this must stay after
            // that call. The height comes from a shared constant, not from the cell's content.
            MainContainer.HeightRequest = IOSInfoAreaSizeConst.EDUCATION_TITLE_CELL_H;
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
