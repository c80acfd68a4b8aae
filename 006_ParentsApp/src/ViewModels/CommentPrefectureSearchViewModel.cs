using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ParentsApp.Models.Comment;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込みの都道府県選択画面。地域ごとのアコーディオンで都道府県を選び、絞り込み画面の条件に戻す
    /// </summary>
    public class CommentPrefectureSearchViewModel : CommentAccordionSearchViewModelBase
    {
        private readonly CommentPrefectureSearchViewModelHelper viewModelHelper;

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

        public ICommand SwitchHokkaidoTohokuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(HokkaidoTohokuArea, index));

        public ICommand SwitchKantoCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KantoArea, index));

        public ICommand SwitchHokurikuKoshinetsuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(HokurikuKoshinetsuArea, index));

        public ICommand SwitchTokaiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(TokaiArea, index));

        public ICommand SwitchKinkiCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KinkiArea, index));

        public ICommand SwitchChugokuShikokuCheckBoxCommand => new Command<string>(index => SwitchCheckBox(ChugokuShikokuArea, index));

        public ICommand SwitchKyushuOkinawaCheckBoxCommand => new Command<string>(index => SwitchCheckBox(KyushuOkinawaArea, index));

        protected override List<ObservableCollection<AccordionCellLayout>> CreateAccordionCellList() => viewModelHelper.CreateAccordionCellList();

        protected override IEnumerable<string> GetSelectedValues(CommentSearchModel searchModel) => searchModel?.PrefectureList?.Select(x => x.Value);

        protected override void SetConditions(CommentSearchModel searchModel, IEnumerable<AccordionCellLayoutItem> checkedItems)
        {
            searchModel.PrefectureList = checkedItems.Select(item => item.Prefecture).ToList();
        }
    }
}
