using System.Web;

namespace ParentsApp.Models.Measure
{
    /// <summary>
    /// Model for parameters used for Measure
    /// </summary>
    public class MeasureContentModel
    {
        /// <summary>
        /// Content ID  
        /// </summary>
        public string ContentId { get;  set; }
        /// <summary>
        /// Title
        /// </summary>
        public string ContentTitle { get;  set; }
        /// <summary>
        /// Content category (Interest name - notification category 10 name)
        /// </summary>
        public string ContentCategory { get; set; }
        /// <summary>
        /// Content Category URL
        /// </summary>
        public string ContentURL { get; set; }
        /// <summary>
        /// Search keyword
        /// </summary>
        public string SearchKeyword { get; set; }
        /// <summary>
        /// Search Type
        /// </summary>
        public string SearchToplist { get; set; }
        /// <summary>
        /// Search Results
        /// </summary>
        public string SearchCount { get; set; }
        /// <summary>
        /// Rank of the article selected from the results
        /// </summary>
        public string SelectRank { get; set; }
        /// <summary>
        /// Comment ID
        /// </summary>
        public string CommentId { get; set; }
        /// <summary>
        /// Content Date
        /// </summary>
        public string ContentDate { get; set; }
        /// <summary>
        /// Content author  
        /// </summary>
        public string ContentAuther { get; set; }
        /// <summary>
        /// Content Type
        /// </summary>
        public string ContentType { get; set; }
        /// <summary>
        /// Content Label  
        /// </summary>
        public string ContentLabel { get; set; }
        /// <summary>
        /// Content UID  
        /// </summary>
        public string ContentUID { get; set; }

        /// <summary>
        /// Approach Tag Sequence Number
        /// </summary>
        public IEnumerable<ApproachTagMeasurementModel> ContentTags { private get; set; }

        /// <summary>
        /// Approach Tag Sequence Number
        /// Comma-separated value to record
        /// </summary>
        public string ContentTagsValue => GetContentTagsValue(ContentTags);

        /// <summary>
        /// Does content have a nearby tag?
        /// </summary>
        public bool HasContentTags => GetHasContentTags(ContentTags);

        /// <summary>
        /// Get Proximity Tag Serial Number
        /// </summary>
        /// <param name="contentTags"></param>
        /// <returns></returns>
        public static string GetContentTagsValue(
            IEnumerable<ApproachTagMeasurementModel> contentTags)
        {
            // Returns null rather than an empty string when there are no tags, so callers can tell
            // "no tags" apart from a value. It also guards a null sequence before Select, which
            // would otherwise throw.
            if (GetHasContentTags(contentTags) == false) return null;
            // Tags are joined in enumeration order, and duplicates are kept. For example, tags
            // with sequence numbers 12 and 34 give "12,34". A null sequence number becomes an
            // empty slot, as in "12,,34". The sequence is enumerated twice (once by Any, once
            // here), so a lazily built source runs twice.
            return string.Join(",", contentTags.Select(x => x.ApproachTagMeasurementSeqNo));
        }

        /// <summary>
        /// Do you have any adjacent tags?
        /// </summary>
        /// <param name="contentTags"></param>
        /// <returns></returns>
        public static bool GetHasContentTags(
            IEnumerable<ApproachTagMeasurementModel> contentTags)
        {
            // A null sequence and an empty sequence both count as having no tags. Any stops after
            // reading the first element.
            return contentTags is not null && contentTags.Any();
        }
    }
}
