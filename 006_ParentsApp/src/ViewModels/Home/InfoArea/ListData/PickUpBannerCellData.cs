/*
 * Pick-up list cell for a banner: the banner model, its card height and the inherited Responder.
 */
using ParentsApp.Models.Banner;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// おすすめリストタブのバナー情報のセルデータ
    /// </summary>
    public class PickUpBannerCellData : BasePickUpCellData
    {
        /// <summary>
        /// バナー自体のカード高さ
        /// </summary>
        public int BannerHeight { get; set; }
        public BannerModel BannerData { get; set; }
    }
}
