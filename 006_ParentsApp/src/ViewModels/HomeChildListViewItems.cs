/*
 * Wraps one child's key info as a list item for the home and menu child list, adding its position
 * in the list, a checked flag and a display string for the school year. The constructor assigns
 * through the property setters, and each setter raises a change notification so a bound view
 * refreshes when ChildInfo, Index or IsCheck is replaced.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.Navigation;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels.Base;
using ParentsApp;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// ホーム+メニューで使用する子供リスト
    /// </summary>
    public class HomeChildListViewItems : ViewModelBase
    {
        /// <summary>
        /// 子供一覧の子供情報
        /// </summary>
        private ChildKeyInfoModel childInfo;
        public ChildKeyInfoModel ChildInfo
        {
            get { return childInfo; }
            set
            {
                childInfo = value;
                RaisePropertyChanged(() => ChildInfo);
            }
        }

        //コンストラクター
        public HomeChildListViewItems(ChildKeyInfoModel childInfo, int index, bool check)
        {
            ChildInfo = childInfo;
            Index = index;
            IsCheck = check;
        }

        /// <summary>
        /// 子供一覧の順番
        /// </summary>
        private int index;
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                RaisePropertyChanged(() => Index);
            }
        }

        /// <summary>
        /// Computed on each read by mapping the child's SchoolYear code through SchoolYearType.Find
        /// to its Name; no notification of its own is raised, so a view refreshes it only when it
        /// re-reads the property.
        /// </summary>
        public string SchoolYear { get { return SchoolYearType.Find(childInfo.SchoolYear).Name; } }

        private bool isCheck;

        public bool IsCheck
        {
            get { return isCheck; }
            set
            {
                isCheck = value;
                RaisePropertyChanged(() => IsCheck);
            }
        }
    }
}
