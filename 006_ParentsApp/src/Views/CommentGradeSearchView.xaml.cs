#if ANDROID
using ParentsApp.Platforms.Android.Handler;
#endif
using ParentsApp.Custom;
using TouchTracking;
using ParentsApp.Common;
using ParentsApp.Custom.Component.Toast;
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
