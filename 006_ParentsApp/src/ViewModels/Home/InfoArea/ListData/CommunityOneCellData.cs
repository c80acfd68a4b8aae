/*
 * Data for one full-width community card: the community model plus settable display values. These
 * include category, label text and width, visibility flags for the question markers and human
 * icon, a prefecture and child info string, a category colour and a tag list. Each cell also
 * inherits the community view model as Responder.
 */
using ParentsApp.Models.Community;
using System.Collections.Generic;

namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    /// <summary>
    /// コミュニティのフル横カード表示の場所
    /// </summary>
    public class CommunityOneCellData : BaseCommunityCellData
    {
        /// <summary>
        /// CommunityInfoModel の概要
        /// </summary>
        public CommunityInfoModel CellData1 { get; set; }
        public string Category { get; set; }
        public string Label { get; set; }
        public bool IsVisibleFirstQuestion { get; set; }
        public bool IsVisibleQuestionLabel { get; set; }
        public bool IsVisibleWaitingForQuestion { get; set; }
        public string PrefectureAndChildInfo { get; set; }
        public bool IsFirstQuestion { get; set; }
        public string CategoryColor { get; set; }
        public bool IsVisibleHumanIcon { get; set; }
        public int LabelWidth { get; set; }
        public List<string> TagList { get; set; }
    }
}
