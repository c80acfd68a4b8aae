using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.Models.Comment;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込みのアコーディオン選択画面（都道府県・お子さま学年）の共通部分。選んだ項目を絞り込み画面の条件に戻す
    /// </summary>
    public abstract class CommentAccordionSearchViewModelBase : ViewModelBase
    {
        private CommentSearchViewModel commentSearchViewModel;

        private List<ObservableCollection<AccordionCellLayout>> accordionList = new List<ObservableCollection<AccordionCellLayout>>();

        private bool isTapped;

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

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
                foreach (var layout in accordionList.SelectMany(accordion => accordion))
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
        /// 絞り込み画面のViewModelを受け取り、選択済みの項目にチェックを付ける
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            commentSearchViewModel = navigationData as CommentSearchViewModel;
            accordionList = CreateAccordionCellList();

            var selectedValues = GetSelectedValues(commentSearchViewModel?.SearchModel);
            foreach (var layout in accordionList.SelectMany(accordion => accordion))
            {
                layout.SetChecks(selectedValues);
            }

            return Task.CompletedTask;
        }

        protected abstract List<ObservableCollection<AccordionCellLayout>> CreateAccordionCellList();

        protected abstract IEnumerable<string> GetSelectedValues(CommentSearchModel searchModel);

        protected abstract void SetConditions(CommentSearchModel searchModel, IEnumerable<AccordionCellLayoutItem> checkedItems);

        protected static void SwitchCheckBox(ObservableCollection<AccordionCellLayout> accordion, string index)
        {
            if (int.TryParse(index, out var itemIndex))
            {
                accordion.FirstOrDefault()?.SwitchCheck(itemIndex);
            }
        }

        /// <summary>
        /// チェックした項目を絞り込み画面の条件にして、この画面を閉じる
        /// </summary>
        private async Task SearchCommentByConditionAsync()
        {
            try
            {
                if (commentSearchViewModel != null)
                {
                    SetConditions(commentSearchViewModel.SearchModel, accordionList
                        .SelectMany(accordion => accordion)
                        .SelectMany(layout => layout.CheckedItems));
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
