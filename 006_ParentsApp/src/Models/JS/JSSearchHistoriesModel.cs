/*
 * Binds the "histories" key of a JSON object to a single string, holding the search history as
 * sent.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.JS
{
    public class JSSearchHistoriesModel
    {
        /// <summary>
        ///     検索履歴
        /// </summary>
        [JsonProperty("histories")]
        public string Histories { get; set; }
    }
}
