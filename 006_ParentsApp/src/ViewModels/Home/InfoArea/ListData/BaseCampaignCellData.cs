/*
 * Base for campaign list cells, holding the campaign view model as Responder.
 */
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.ViewModels.Home.InfoArea.Base;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class BaseCampaignCellData : BaseCellData
    {
        public BaseInfoAreaCampaignViewModel Responder { get; set; }
    }
}
