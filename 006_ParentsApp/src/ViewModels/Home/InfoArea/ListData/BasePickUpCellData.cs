using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// おすすめリストタブのセルデータ元となるクラス
    /// </summary>
    public class BasePickUpCellData : BaseCellData
    {
        /// <summary>
        /// The view model that handles taps. The Zalritozemi view model sets it to itself.
        /// </summary>
        public BaseInfoAreaViewModel Responder { get; set; }
    }
}
