/*
 * Moves child selections between a print item and the edit screen. CreateChildList builds one
 * selectable entry per family child, pre-selected when the item already lists that serial.
 * RegisterChildList writes the selected serials back into the item, and GetTealiumChildNames turns
 * the selection into a label for analytics.
 */
using ParentsApp.Common;
using ParentsApp.Models.Family;
using ParentsApp.Models.Print;
using ParentsApp.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// プリント登録/編集ViewModelのヘルパークラス
    /// </summary>
    public class PrintRegistEditViewModelHelper
    {
        public PrintRegistEditViewModelHelper()
        {
        }

        /// <summary>
        /// カスタマイズ可能な子供リストを生成する
        /// </summary>
        public async Task<List<PrintRegistEditViewModel.ChildSelectData>> CreateChildList(PrintItemModel itemModel)
        {
            var parentKey = await AccountUtil.PopFamilyKeyInfoAsync();
            // Returns null when the family key has no children list. A null itemModel leaves every
            // entry unselected.
            return parentKey.Children?.Select(c => new PrintRegistEditViewModel.ChildSelectData
            {
                Serial = c.ChildSerial,
                Name = c.NickName,
                IsSelected = itemModel?.Children != null && itemModel.Children.Any(x => x.ChildSerial == c.ChildSerial)
            }).ToList();
        }

        /// <summary>
        /// 子供リストの反映
        /// </summary>
        /// <param name="itemModel"></param>
        /// <param name="childList"></param>
        public void RegisterChildList(PrintItemModel itemModel, IEnumerable<PrintRegistEditViewModel.ChildSelectData> childList)
        {
            // itemModel must be non-null. The existing list is cleared in place rather than
            // replaced, so the item ends up holding only the current selection, or nothing when
            // childList is null.
            if (itemModel.Children == null)
            {
                itemModel.Children = new List<PhotoChildModel>();
            }
            else
            {
                itemModel.Children.Clear();
            }

            // Only ChildSerial is filled in on the new entries; names are not copied into the
            // item.
            var children = childList?
                .Where(x => x.IsSelected)
                .Select(x => new PhotoChildModel
                {
                    ChildSerial = x.Serial
                });

            if (children != null)
            {
                itemModel.Children.AddRange(children);
            }
        }

        /// <summary>
        /// Tealiumイベント用の子供の名前を取得する
        /// </summary>
        public string GetTealiumChildNames(IEnumerable<PrintRegistEditViewModel.ChildSelectData> childList)
        {
            // childList must not be null. E.g. selected A and B give "A,B", and no selection gives
            // "なし".
            var childNames = childList.Where(x => x.IsSelected).Select(x => x.Name);
            if (!childNames.Any())
            {
                return "なし";
            }

            return string.Join(",", childNames);
        }
    }
}
