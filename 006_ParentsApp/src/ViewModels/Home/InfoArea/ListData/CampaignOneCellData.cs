/*
 * Campaign list cell holding one child campaign model plus Responder.
 */
using ParentsApp.Models.CampaignEvent;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class CampaignOneCellData : BaseCampaignCellData
    {
        public ChildCampaignModel CellData1 { get; set; }
    }
}
