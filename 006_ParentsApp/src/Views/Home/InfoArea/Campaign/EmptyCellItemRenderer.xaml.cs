/*
 * Code-behind for the empty campaign list cell: the constructor loads the XAML layout, and the
 * overrides only forward to VirtualViewCell.
 */
using System.Runtime.CompilerServices;
using DataTemplate = Microsoft.Maui.Controls.DataTemplate;

namespace ParentsApp.Views.Home.InfoArea.Campaign;

public partial class EmptyCellItemRenderer : VirtualViewCell
{
    public EmptyCellItemRenderer()
    {
        // Builds the XAML-declared content, so it must run in the constructor before the cell is
        // used.
        InitializeComponent();
    }

    /// <summary>
    /// Each override only calls its base, so removing any of them would not change behavior.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanging(propertyName);
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
    }
}
