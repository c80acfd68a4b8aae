using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ParentsApp.Common;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// コメント絞り込み（都道府県・学年選択）のアコーディオン1つ分。
    /// 先頭の項目（「選択しない」の区分）はグループ全体の「すべて」として扱う。
    /// </summary>
    public class AccordionCellLayout
    {
        public AccordionCellLayout(string groupName, ObservableCollection<AccordionCellLayoutItem> items)
        {
            GroupName = groupName;
            Items = items;
        }

        /// <summary>
        /// 地域名・学年区分名
        /// </summary>
        public string GroupName { get; }

        public ObservableCollection<AccordionCellLayoutItem> Items { get; }

        /// <summary>
        /// チェックされている項目（「すべて」は含まない）
        /// </summary>
        public IEnumerable<AccordionCellLayoutItem> CheckedItems => Items.Skip(1).Where(x => x.IsCheck);

        /// <summary>
        /// index番目のチェックを切り替える。
        /// 「すべて」はグループ全体を切り替え、それ以外は全項目がチェックされたときだけ「すべて」をチェックする
        /// </summary>
        public void SwitchCheck(int index)
        {
            if (index < 0 || index >= Items.Count)
            {
                return;
            }

            if (index == 0)
            {
                var isCheck = !Items[0].IsCheck;
                foreach (var item in Items)
                {
                    item.IsCheck = isCheck;
                }
                return;
            }

            Items[index].IsCheck = !Items[index].IsCheck;
            Items[0].IsCheck = Items.Skip(1).All(x => x.IsCheck);
        }

        /// <summary>
        /// 指定した値の項目だけをチェックした状態にする
        /// </summary>
        public void SetChecks(IEnumerable<string> values)
        {
            var valueList = values?.ToList() ?? new List<string>();
            foreach (var item in Items.Skip(1))
            {
                item.IsCheck = valueList.Contains(item.Value);
            }
            Items[0].IsCheck = Items.Skip(1).All(x => x.IsCheck);
        }
    }

    /// <summary>
    /// アコーディオン内の1項目（都道府県または学年）
    /// </summary>
    public class AccordionCellLayoutItem : ExtendedBindableObject
    {
        private bool isCheck;

        public AccordionCellLayoutItem(PrefectureType prefecture)
        {
            Prefecture = prefecture;
            Value = prefecture.Value;
            TypeName = prefecture.Value == PrefectureType.NotSelect.Value ? Const.WORD_ALL : prefecture.Name;
        }

        public AccordionCellLayoutItem(SchoolYearType schoolYear)
        {
            SchoolYear = schoolYear;
            Value = schoolYear.Value;
            TypeName = schoolYear.Value == SchoolYearType.NotSelect.Value ? Const.WORD_ALL : schoolYear.Name;
        }

        public PrefectureType Prefecture { get; }

        public SchoolYearType SchoolYear { get; }

        public string Value { get; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string TypeName { get; }

        public bool IsCheck
        {
            get => isCheck;
            set
            {
                isCheck = value;
                RaisePropertyChanged(() => IsCheck);
            }
        }
    }
}
