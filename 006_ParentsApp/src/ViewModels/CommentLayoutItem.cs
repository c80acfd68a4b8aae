/*
 * Wraps one comment record from a CommentListModel as a view model item. The constructor copies
 * its fields once, turning the like count text into a number and the content open status code into
 * a flag.
 */
using ParentsApp.ViewModels.Base;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Education;

namespace ParentsApp.ViewModels
{
    public class CommentLayoutItem : ViewModelBase
    {
        /// <summary>
        /// Only an exact match with this code marks the content open. Any other status, null
        /// included, gives false.
        /// </summary>
        private readonly string open = "1";
        private readonly int labelAdjustValue = 35;
        public CommentLayoutItem(CommentListModel model)
        {
            this.CommentSerial = model.CommentSerial;
            this.ContentSerial = model.ContentSerial;
            this.ContentTitle = model.ContentTitle;
            this.CommentDate = model.CommentedDateForDisplay;
            this.LikeCount = SetLikeCount(model.LikedCount);
            this.Comment = model.Comment;
            this.IsOpenStatus = model.ContentOpenStatus == open ? true : false;
        }

        public string CommentSerial { get; set; }

        public string ContentSerial { get; set; }

        public string ContentTitle { get; set; }

        public string CommentDate { get; set; }

        public int LikeCount { get; set; }

        public string Comment { get; set; }

        public bool IsOpenStatus { get; set; }

        /// <summary>
        /// Returns the parsed value, or 0 when the text is null, empty, not numeric or outside int
        /// range; "12" gives 12 and "abc" gives 0.
        /// </summary>
        private int SetLikeCount(string count)
        {
            if (int.TryParse(count, out int result))
            {
                return result;
            }
            return 0;
        }
    }
}
