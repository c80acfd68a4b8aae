/*
 * Renders an education filter cell whose category items are laid out in CategoryLayout. On iOS it
 * fixes the container height and, once the sixth category appears, narrows the layout to that
 * item's X position. Tapping a category border passes the tapped item's binding context to the
 * category tap command on the cell data's responder. The lifecycle overrides only call their base
 * methods.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels.Home.InfoArea.ListData;

namespace ParentsApp.Views.Home.InfoArea.Education;

public partial class InfoAreaEducationFilterCellItemRenderer : Microsoft.Maui.Controls.VirtualViewCell
{
    /// <summary>
    /// Zero-based index, so 5 refers to the sixth child.
    /// </summary>
    private const int wrapIndex = 5;

    public InfoAreaEducationFilterCellItemRenderer()
    {
        this.InitializeComponent();
        if (DeviceUtils.IsIOS())
        {
            this.MainContainer.HeightRequest = IOSInfoAreaSizeConst.EDUCATION_FILTER_H;
        }
    }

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

    private void CategoryLayout_ChildAdded(object sender, Microsoft.Maui.Controls.ElementEventArgs e)
    {
        if (DeviceUtils.IsIOS())
        {
            // True only at the moment the sixth child is added, so the handler is attached once
            // per fill.
            if (this.CategoryLayout.Children.Count == wrapIndex + 1)
            {
                var wrapPosition = this.CategoryLayout.Children.ElementAt(wrapIndex) as Microsoft.Maui.Controls.VisualElement;
                if (wrapPosition != null)
                {
                    EventHandler handler = null;
                    // X stays 0 until layout places the child, so the handler waits for a positive
                    // X (say 300), sets WidthRequest to 300, then detaches itself.
                    handler = (sender, e) =>
                    {
                        if (wrapPosition.X > 0)
                        {
                            wrapPosition.SizeChanged -= handler;
                            this.CategoryLayout.WidthRequest = wrapPosition.X;
                        }
                    };
                    wrapPosition.SizeChanged += handler;
                }
            }
        }
    }
    private void TapBorder_Tap(object sender, System.EventArgs e)
    {
        var tap = sender as TapBorder;
        (this.BindingContext as InfoAreaEducationFilterCellData)?.Responder.CategoryTapCommand.Execute(tap.BindingContext);
    }
}
