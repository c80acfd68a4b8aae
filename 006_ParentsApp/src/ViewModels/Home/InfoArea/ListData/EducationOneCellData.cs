/*
 * Education list cell wrapping one education info model, with the education view model as
 * Responder.
 */
using ParentsApp.Models.Education;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class EducationOneCellData : BaseEducationCellData
    {
        /// <summary>
        /// 進研ゼミのフル横カード表示の場所
        /// </summary>
        public EducationInfoModel CellData1 { get; set; }
    }
}
