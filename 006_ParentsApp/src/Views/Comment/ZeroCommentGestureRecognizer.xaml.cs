/*
 * A MAUI Border view loaded from its XAML, letting callers set the height of its inner grid.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Comment
{
    public partial class ZeroCommentGestureRecognizer : Border
    {
        public ZeroCommentGestureRecognizer()
        {
            InitializeComponent();
        }

        public void SetModalHeight(int modalHeight)
        {
            // ZeroCommentGrid exists only after InitializeComponent has run in the constructor;
            // HeightRequest is a layout request, not a fixed size.
            ZeroCommentGrid.HeightRequest = modalHeight;
        }
    }
}
