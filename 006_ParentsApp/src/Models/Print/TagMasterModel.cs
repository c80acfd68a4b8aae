using System.Collections.Generic;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// よく使うタグ(タグマスタ)。並び順のとおり保存される。
    /// </summary>
    public class TagMasterModel
    {
        /// <summary>タグ一覧</summary>
        public List<TagModel> Tags { get; set; }
    }
}
