/*
 * Declares a Border control whose content and appearance come from its paired XAML markup.
 */
using Microsoft.Maui.Controls.Shapes;

namespace ParentsApp.Views.Comment;

public partial class CommentSortGestureRecognizer : Border
{
    public CommentSortGestureRecognizer()
    {
        InitializeComponent();
    }
}
