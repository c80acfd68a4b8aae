/*
 * Border view that builds its XAML layout and lets callers request its grid's height.
 */
namespace ParentsApp.Views.Comment;

public partial class CommentSortModal : Border
{
    public CommentSortModal()
    {
        InitializeComponent();
    }

    public void SetModalHeight(int modalHeight)
    {
        CommentSortGrid.HeightRequest = modalHeight;
    }
}
