using Newtonsoft.Json;

namespace ParentsApp.Models.Question
{
    /// <summary>
    /// One Q&amp;A entry. DisplaySeqNo is a string, so ordering by it as text puts "10" before "2".
    /// </summary>
    public class QuestionModel
    {
        /// <summary>
        ///     コンテンツ連番
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }

        /// <summary>
        ///     Q&A 参照先URL
        /// </summary>
        [JsonProperty("linkURL")]
        public string LinkURL { get; set; }

        /// <summary>
        ///     Q&A アイコン
        /// </summary>
        [JsonProperty("iconImage")]
        public string IconImage { get; set; }

        /// <summary>
        ///     コンテンツタイトル
        /// </summary>
        [JsonProperty("contentTitle")]
        public string ContentTitle { get; set; }

        /// <summary>
        ///     表示順
        /// </summary>
        [JsonProperty("displaySeqNo")]
        public string DisplaySeqNo { get; set; }
    }
}
