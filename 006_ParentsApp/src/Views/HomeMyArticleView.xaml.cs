using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// My記事（お気に入り記事と自分の記事へのコメント）
/// </summary>
public partial class HomeMyArticleView : ContentPage
{
    public HomeMyArticleView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// コメント一覧の行が表示されたら、最後の行で次のページを読み込む
    /// </summary>
    private async void ListViewMyComment_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        if (BindingContext is HomeMyArticleViewModel viewModel && e.Item is CommentLayoutItem item)
        {
            await viewModel.ListViewMyComment_ItemAppearing(item, e.ItemIndex);
        }
    }
}
