/*
 * Code-behind for a Border whose content comes from paired XAML.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.Comment;

public partial class CommentGestureRecognizer : Border {
    public CommentGestureRecognizer() {
        // Loads the XAML-declared children; omitted, the Border stays empty.
        InitializeComponent();
    }
}
