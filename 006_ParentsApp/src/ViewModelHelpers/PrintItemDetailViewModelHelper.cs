/*
 * Turns the children attached to a print into display names by looking up each ChildSerial in the
 * family key info from AccountUtil.
 */
using ParentsApp.Common;
using ParentsApp.Models.Family;
using ParentsApp.Models.Print;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// プリント詳細ViewModelのヘルパークラス
    /// </summary>
    public class PrintItemDetailViewModelHelper
    {
        public PrintItemDetailViewModelHelper()
        {
        }

        /// <summary>
        /// ニックネームリストを生成する
        /// </summary>
        public async Task<IReadOnlyList<string>> CreateChildNameList(IEnumerable<PhotoChildModel> childModels)
        {
            var parentKey = await AccountUtil.PopFamilyKeyInfoAsync();
            var children = parentKey.Children;

            // Children with no match or with a blank nickname are dropped, and a null childModels
            // yields null. E.g. serials A and B, with only A in the family, give A's nickname
            // alone.
            return childModels?
                .Select(x => children?.FirstOrDefault(c => c.ChildSerial == x.ChildSerial)?.NickName)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }
    }
}
