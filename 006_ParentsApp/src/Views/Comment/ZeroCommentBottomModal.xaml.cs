/*
 * A XAML-built Border whose callers can set the requested height of its inner grid.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.Comment;

public partial class ZeroCommentBottomModal : Border
{
    public ZeroCommentBottomModal()
    {
        InitializeComponent();
    }

    public void SetModalHeight(int modalHeight)
    {
        // The parent layout may still give the grid a different height than requested.
        ZeroCommentGrid.HeightRequest = modalHeight;
    }
}
