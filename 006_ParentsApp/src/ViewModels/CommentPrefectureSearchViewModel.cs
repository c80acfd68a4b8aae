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
    /// コメント絞り込みの都道府県選択画面。地域ごとのアコーディオンで都道府県を選び、絞り込み画面の条件に戻す
    /// </summary>
    public class CommentPrefectureSearchViewModel : ViewModelBase
    {
        private readonly CommentPrefectureSearchViewModelHelper viewModelHelper;

        private CommentSearchViewModel commentSearchViewModel;

        private List<ObservableCollection<AccordionCellLayout>> areaList = new List<ObservableCollection<AccordionCellLayout>>();

        private bool isTapped;

        public CommentPrefectureSearchViewModel()
        {
            viewModelHelper = new CommentPrefectureSearchViewModelHelper(this);
        }

        public ObservableCollection<AccordionCellLayout> HokkaidoTohokuArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> KantoArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> HokurikuKoshinetsuArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> TokaiArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> KinkiArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> ChugokuShikokuArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public ObservableCollection<AccordionCellLayout> KyushuOkinawaArea { get; } = new ObservableCollection<AccordionCellLayout>();

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public ICommand SwitchHokkaidoTohokuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(HokkaidoTohokuArea, index));

        public ICommand SwitchKantoCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KantoArea, index));

        public ICommand SwitchHokurikuKoshinetsuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(HokurikuKoshinetsuArea, index));

        public ICommand SwitchTokaiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(TokaiArea, index));

        public ICommand SwitchKinkiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KinkiArea, index));

        public ICommand SwitchChugokuShikokuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ChugokuShikokuArea, index));

        public ICommand SwitchKyushuOkinawaCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KyushuOkinawaArea, index));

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
                foreach (var layout in areaList.SelectMany(area => area))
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
        /// 絞り込み画面のViewModelを受け取り、選択済みの都道府県にチェックを付ける
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            commentSearchViewModel = navigationData as CommentSearchViewModel;
            areaList = viewModelHelper.CreateAccordionCellList();

            var selectedValues = commentSearchViewModel?.SearchModel?.PrefectureList?.Select(x => x.Value);
            foreach (var layout in areaList.SelectMany(area => area))
            {
                layout.SetChecks(selectedValues);
            }

            return Task.CompletedTask;
        }

        private static void SwitchCheckBox(ObservableCollection<AccordionCellLayout> area, string index)
        {
            if (int.TryParse(index, out var itemIndex))
            {
                area.FirstOrDefault()?.SwitchCheck(itemIndex);
            }
        }

        /// <summary>
        /// チェックした都道府県を絞り込み画面の条件にして、この画面を閉じる
        /// </summary>
        private async Task SearchCommentByConditionAsync()
        {
            try
            {
                if (commentSearchViewModel != null)
                {
                    commentSearchViewModel.SearchModel.PrefectureList = areaList
                        .SelectMany(area => area)
                        .SelectMany(layout => layout.CheckedItems)
                        .Select(item => item.Prefecture)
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
