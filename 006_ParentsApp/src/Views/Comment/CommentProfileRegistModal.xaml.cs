/*
 * Border-derived view code-behind that loads its XAML layout and has an empty tap handler.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.Comment;

public partial class CommentProfileRegistModal : Border
{
    public CommentProfileRegistModal()
    {
        InitializeComponent();
    }

    void DummyGestureEvent(object sender, TappedEventArgs e)
    {
    }
}
