/*
 * Holds one view model reference for a single virtual list cell.
 */
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Libs.VirtualListView.Adapter
{
    public class VirtualListCellData
    {
        public ViewModelBase ViewModelRespoder { get; set; }
    }
}
