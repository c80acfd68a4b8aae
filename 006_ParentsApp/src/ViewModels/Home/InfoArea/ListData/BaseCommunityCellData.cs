/*
 * Base for community list cells; each subclass inherits the community view model Responder.
 */
using ParentsApp.Libs.VirtualListView.Adapter;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class BaseCommunityCellData : BaseCellData
    {
        /// <summary>
        /// 反応対象
        /// </summary>
        public InfoAreaCommunityViewModel Responder { get; set; }
    }
}
