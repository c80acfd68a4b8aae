#if ANDROID
using ParentsApp.Platforms.Android.Handler;
#endif
using ParentsApp.Common;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views.Comment.Search;

namespace ParentsApp.Views;

public partial class CommentGradeSearchView : ContentPage
{
    public CommentGradeSearchView()
    {
        InitializeComponent();
    }
}
