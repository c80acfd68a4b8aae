namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// おすすめリストタブの情報アリアデータにもなし
    /// </summary>
    public class PickUpEmptyCellData : BasePickUpCellData
    {
    }
}
