namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// コミュニティの情報アリアデータの常時カード表示
    /// </summary>
    public class CommunityErrorCellData : BaseCommunityCellData
    {
    }
}
