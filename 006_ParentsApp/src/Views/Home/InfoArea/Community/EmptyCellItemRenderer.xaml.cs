/*
 * Cell view for the empty-state row of the community list. It only loads its XAML layout, and
 * every override just calls the VirtualViewCell base.
 */
using System.Runtime.CompilerServices;
using ParentsApp.Common;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Home.InfoArea.Community;

public partial class EmptyCellItemRenderer : VirtualViewCell {

    public EmptyCellItemRenderer() {
        InitializeComponent();
    }

    /// <summary>
    /// No per-item setup runs when the bound data changes.
    /// </summary>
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
