using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    // 教育情報ルートモデル
    public class EducationInfoRootModel
    {
        /// <summary>ページインデックス</summary>
        public int PageIndex { get; set; }

        /// <summary>表示件数</summary>
        public int PageSize { get; set; }

        /// <summary>教育情報の件数</summary>
        public int Count { get; set; }

        /// <summary>教育一覧</summary>
        public List<EducationInfoItemModel> Data { get; set; }
    }
}
