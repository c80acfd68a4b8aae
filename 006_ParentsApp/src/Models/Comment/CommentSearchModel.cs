using System.Collections.Generic;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント一覧取得用の検索条件モデルクラス
    /// </summary>
    public class CommentSearchModel
    {
        /// <summary>
        /// 都道府県一致フラグ
        /// </summary>
        public bool IsMyPrefecture { get; set; }

        /// <summary>
        /// 学年一致フラグ
        /// </summary>
        public bool IsMyGrade { get; set; }

        /// <summary>
        /// 都道府県リスト
        /// </summary>
        public List<PrefectureType> PrefectureList { get; set; }

        /// <summary>
        /// 学年リスト
        /// </summary>
        public List<SchoolYearType> GradeList { get; set; }
    }
}
