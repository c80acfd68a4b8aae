namespace ParentsApp.Views.Templates;

/// <summary>
/// My記事のお気に入り一覧の行。MyFavoriteLayoutTemplate を載せたセルを作る
/// </summary>
public class FavoriteListViewTemplate : DataTemplate
{
    public FavoriteListViewTemplate() : base(() => new ViewCell { View = new MyFavoriteLayoutTemplate() })
    {
    }
}
