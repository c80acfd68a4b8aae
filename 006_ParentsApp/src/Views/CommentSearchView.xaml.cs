/*
 * Builds this content page from its XAML markup and adds no other behavior.
 */
namespace ParentsApp.Views
{
    public partial class CommentSearchView : ContentPage
    {
        public CommentSearchView()
        {
            InitializeComponent();
        }
    }
}
