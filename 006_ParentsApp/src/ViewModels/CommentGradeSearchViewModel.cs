using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ParentsApp.Models.Comment;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込みのお子さま学年選択画面。学年区分ごとのアコーディオンで学年を選び、絞り込み画面の条件に戻す
    /// </summary>
    public class CommentGradeSearchViewModel : CommentAccordionSearchViewModelBase
    {
        private readonly CommentGradeSearchViewModelHelper viewModelHelper;

        public CommentGradeSearchViewModel()
        {
            viewModelHelper = new CommentGradeSearchViewModelHelper(this);
        }

        public ObservableCollection<AccordionCellLayout> NyuyojiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> ShoGakuseiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> ChuGakuseiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> KokoseiKosotsuGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ICommand SwitchNyuyojiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(NyuyojiGroup, index));

        public ICommand SwitchShoGakuseiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ShoGakuseiGroup, index));

        public ICommand SwitchChuGakuseiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ChuGakuseiGroup, index));

        public ICommand SwitchKokoseiKosotsuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KokoseiKosotsuGroup, index));

        protected override List<ObservableCollection<AccordionCellLayout>> CreateAccordionCellList() => viewModelHelper.CreateAccordionCellList();

        protected override IEnumerable<string> GetSelectedValues(CommentSearchModel searchModel) => searchModel?.GradeList?.Select(x => x.Value);

        protected override void SetConditions(CommentSearchModel searchModel, IEnumerable<AccordionCellLayoutItem> checkedItems)
        {
            searchModel.GradeList = checkedItems.Select(item => item.SchoolYear).ToList();
        }
    }
}
