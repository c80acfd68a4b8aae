using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込みのお子さま学年選択画面。学年区分ごとのアコーディオンで学年を選び、絞り込み画面の条件に戻す
    /// </summary>
    public class CommentGradeSearchViewModel : ViewModelBase
    {
        private readonly CommentGradeSearchViewModelHelper viewModelHelper;

        private CommentSearchViewModel commentSearchViewModel;

        private List<ObservableCollection<AccordionCellLayout>> groupList = new List<ObservableCollection<AccordionCellLayout>>();

        private bool isTapped;

        public CommentGradeSearchViewModel()
        {
            viewModelHelper = new CommentGradeSearchViewModelHelper(this);
        }

        public ObservableCollection<AccordionCellLayout> NyuyojiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> ShoGakuseiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> ChuGakuseiGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> KokoseiKosotsuGroup { get; } = new ObservableCollection<AccordionCellLayout>();

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public ICommand SwitchNyuyojiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(NyuyojiGroup, index));

        public ICommand SwitchShoGakuseiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ShoGakuseiGroup, index));

        public ICommand SwitchChuGakuseiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ChuGakuseiGroup, index));

        public ICommand SwitchKokoseiKosotsuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KokoseiKosotsuGroup, index));

        public ICommand CloseViewCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await NavigationService.NavigateFromModalToPreviousPage();
                ((Command)CloseViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand ClearConditionsCommand => new Command(
            () =>
            {
                foreach (var layout in groupList.SelectMany(group => group))
                {
                    layout.SetChecks(null);
                }
            });

        public ICommand SearchCommentByConditionCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await SearchCommentByConditionAsync();
                ((Command)SearchCommentByConditionCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// 絞り込み画面のViewModelを受け取り、選択済みの学年にチェックを付ける
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            commentSearchViewModel = navigationData as CommentSearchViewModel;
            groupList = viewModelHelper.CreateAccordionCellList();

            var selectedValues = commentSearchViewModel?.SearchModel?.GradeList?.Select(x => x.Value);
            foreach (var layout in groupList.SelectMany(group => group))
            {
                layout.SetChecks(selectedValues);
            }

            return Task.CompletedTask;
        }

        private static void SwitchCheckBox(ObservableCollection<AccordionCellLayout> group, string index)
        {
            if (int.TryParse(index, out var itemIndex))
            {
                group.FirstOrDefault()?.SwitchCheck(itemIndex);
            }
        }

        /// <summary>
        /// チェックした学年を絞り込み画面の条件にして、この画面を閉じる
        /// </summary>
        private async Task SearchCommentByConditionAsync()
        {
            try
            {
                if (commentSearchViewModel != null)
                {
                    commentSearchViewModel.SearchModel.GradeList = groupList
                        .SelectMany(group => group)
                        .SelectMany(layout => layout.CheckedItems)
                        .Select(item => item.SchoolYear)
                        .ToList();
                    commentSearchViewModel.UpdateDetailLabels();
                }

                await NavigationService.NavigateFromModalToPreviousPage();
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }
    }
}
