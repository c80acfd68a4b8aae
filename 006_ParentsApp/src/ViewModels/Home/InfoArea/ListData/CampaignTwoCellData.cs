using ParentsApp.Models.CampaignEvent;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// Paired campaign card. Thumbnail sizes are set per card, not computed by the view.
    /// </summary>
    public class CampaignTwoCellData : BaseCampaignCellData
    {
        /// <summary>
        /// 1習い事セルの情報
        /// </summary>
        public ChildCampaignModel CellData1 { get; set; }
        /// <summary>
        /// 2習い事セルの情報
        /// </summary>
        public ChildCampaignModel CellData2 { get; set; }
        /// <summary>
        /// おすすめタブの上余白
        /// </summary>
        public Microsoft.Maui.Thickness TopPadding { get; set; }
        /// <summary>
        /// カードにひも付けるサムネイルの幅サイズ
        /// </summary>
        public int ThumbnailWidth { get; set; }
        /// <summary>
        /// カードにひも付けるサムネイルの高さサイズ
        /// </summary>
        public int ThumbnailHeight { get; set; }
    }
}
