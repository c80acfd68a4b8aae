namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// コミュニティのデータボタン行
    /// </summary>
    public class CommunityButtonCellData : BaseCommunityCellData
    {
    }
}
