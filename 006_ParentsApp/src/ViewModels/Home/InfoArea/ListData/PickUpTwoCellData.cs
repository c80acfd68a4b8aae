using ParentsApp.Models.Education;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// おすすめリストタブの習い事を横並びにする場所
    /// </summary>
    public class PickUpTwoCellData : BasePickUpCellData
    {
        /// <summary>
        /// 1習い事セルの情報
        /// </summary>
        public EducationInfoModel CellData1 { get; set; }
        /// <summary>
        /// 2習い事セルの情報
        /// </summary>
        public EducationInfoModel CellData2 { get; set; }
        /// <summary>
        /// おすすめタブの上余白
        /// </summary>
        public Microsoft.Maui.Thickness TopPadding { get; set; }

        /// <summary>
        /// True only for the first pair in the Zalritozemi list.
        /// </summary>
        public bool IsShowUnderline { get; set; }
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
