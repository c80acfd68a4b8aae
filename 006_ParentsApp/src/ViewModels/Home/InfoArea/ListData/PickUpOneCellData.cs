using ParentsApp.Models.Education;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// おすすめリストタブのフル横カード表示の場所
    /// </summary>
    public class PickUpOneCellData : BasePickUpCellData
    {
        /// <summary>
        /// InfoAreaModel の概要
        /// </summary>
        public EducationInfoModel CellData1 { get; set; }

        /// <summary>
        /// In the Zalritozemi list this is always true for full-width cards.
        /// </summary>
        public bool IsShowUnderline { get; set; }
    }
}
