/*
 * Base for education list cells, holding the education view model as Responder.
 */
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.ViewModels.Home.InfoArea.Base;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class BaseEducationCellData : BaseCellData
    {
        public InfoAreaEducationViewModel Responder { get; set; }
    }
}
