/*
 * Supports the print list's child filter. CreateChildList builds the filter options from the
 * family's children, Filter applies the selected options to print items, and
 * GetMeasureEventValueByFilterChild summarises the selection for a Tealium event. Each option
 * carries either a child serial or the IsNotSet flag, which matches prints with no children
 * assigned.
 */
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// プリント一覧ViewModelのヘルパークラス
    /// </summary>
    public class PrintItemsViewModelHelper
    {
        public PrintItemsViewModelHelper()
        {
        }

        /// <summary>
        /// 固有の子供リストを生成する
        /// </summary>
        public async Task<List<ChildFilterData>> CreateChildList()
        {
            var parentKey = await AccountUtil.PopFamilyKeyInfoAsync();
            // If the family has no children list, list stays null, the not-set option is not
            // added, and null is returned.
            var list = parentKey.Children?.Select(c => new ChildFilterData
            {
                Serial = c.ChildSerial,
                Name = c.NickName
            }).ToList();

            // 入力のない子供を絞込み条件の最後に追加
            var childFilterData = new ChildFilterData()
            {
                IsNotSet = true,
                Name = Const.CHILD_NOTSET
            };
            list?.Add(childFilterData);

            return list;
        }

        /// <summary>
        /// 絞込み条件をもとにアイテムリストをフィルターする
        /// </summary>
        public List<PrintItemModel> Filter(IEnumerable<PrintItemModel> models, IEnumerable<ChildFilterData> filterConditions)
        {
            var result = new List<PrintItemModel>();

            // A null model sequence yields null, while null conditions return a copy of every item
            // unfiltered.
            if (models == null) return null;
            if (filterConditions == null)
            {
                result.AddRange(models);
                return result;
            }

            // 未入力が選択されていたらその旨を反映
            // 選択された項目で条件判定のためにIsSelectedのものだけ取得
            var selectedChildren = filterConditions.Where(x => x.IsSelected).ToArray();

            // With {child A, not set} selected, an item with [B] is excluded, an item with [A, B]
            // is included, and an item with no children is included. Selecting nothing yields an
            // empty list.
            foreach (var item in models)
            {
                if (item.Children == null || !item.Children.Any())
                {
                    // 児童が未設定の時(未入力)のプリント
                    if (selectedChildren.Any(x => x.IsNotSet))
                    {
                        result.Add(item);
                    }
                }
                else if (item.Children.Any(x => selectedChildren.Select(c => c.Serial).Contains(x.ChildSerial)))
                {
                    // 選択された内容を含んだプリント
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Tealium計測
        /// </summary>
        public string GetMeasureEventValueByFilterChild(IEnumerable<ChildFilterData> childList)
        {
            // childList must not be null.
            var searchConditions = new List<string>();

            // 絞込みのイベント情報用のリストを抽出
            var tealiumFilter = childList.Where(x => x.IsSelected);
            // Both labels can appear, giving "子供選択あり,未設定"; with nothing selected the result is an
            // empty string.
            if (tealiumFilter.Any(x => !x.IsNotSet))
            {
                searchConditions.Add("子供選択あり");
            }

            if (tealiumFilter.Any(x => x.IsNotSet))
            {
                searchConditions.Add("未設定");
            }

            return string.Join(",", searchConditions);
        }
    }
}
