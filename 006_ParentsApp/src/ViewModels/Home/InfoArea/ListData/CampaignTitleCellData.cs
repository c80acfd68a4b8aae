/*
 * Campaign list cell holding a title string plus the inherited Responder.
 */
namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class CampaignTitleCellData : BaseCampaignCellData
    {
        public string Title { get; set; }
    }
}
