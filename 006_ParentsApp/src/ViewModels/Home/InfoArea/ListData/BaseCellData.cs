using ParentsApp.Libs.VirtualListView.Adapter;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// ベースのリスト表示のセルデータ
    /// </summary>
    public class BaseCellData : VirtualListCellData
    {
    }
}
