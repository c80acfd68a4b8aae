namespace ParentsApp.Views.Templates;

/// <summary>
/// My記事のコメント一覧の行。MyCommentLayoutTemplate を載せたセルを作る
/// </summary>
public class CommentListViewTemplate : DataTemplate
{
    public CommentListViewTemplate() : base(() => new ViewCell { View = new MyCommentLayoutTemplate() })
    {
    }
}
