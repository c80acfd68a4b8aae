/*
 * Describes one selectable tag as JSON: an id, a display name and a boolean selection state, each
 * read from a lowercase key.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Education
{
    /// <summary>
    /// Marks the class for Newtonsoft serialization, while the property attributes set the key
    /// names.
    /// </summary>
    [JsonObject]
    public class EducationCateogryModel
    {
        /// <summary>タグID</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>タグ名</summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>選択状態</summary>
        [JsonProperty("select")]
        public bool Select { get; set; }
    }
}
