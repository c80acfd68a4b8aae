using ParentsApp.Models.Education;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// 教育情報のフィルター領域の項目
    /// </summary>
    public class InfoAreaEducationFilterCellData : BaseEducationCellData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InfoAreaEducationFilterCellData() : base()
        {
        }
    }
}
