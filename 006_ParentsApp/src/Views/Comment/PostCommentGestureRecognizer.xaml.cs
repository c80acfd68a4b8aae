namespace ParentsApp.Views.Comment;

public partial class PostCommentGestureRecognizer : Border
{
    public PostCommentGestureRecognizer()
    {
        // Builds the child elements declared in the paired XAML markup.
        InitializeComponent();
    }
}
