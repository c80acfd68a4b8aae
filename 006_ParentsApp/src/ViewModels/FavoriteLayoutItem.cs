/*
 * Wraps one favorite article record from a FavoriteArticleListModel as a view model item, copying
 * its fields in the constructor and turning its content open status code into a flag.
 */
using ParentsApp.Models.Education;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class FavoriteLayoutItem : ViewModelBase
    {
        /// <summary>
        /// Status code meaning open; any other value, null included, sets IsFavoriteOpenStatus to
        /// false.
        /// </summary>
        private readonly string open = "1";

        public FavoriteLayoutItem(FavoriteArticleListModel model)
        {
            this.ContentSeqNo = model.ContentSeqNo;
            this.CreateDate = model.CreateDate;
            this.FavoriteContentTitle = model.ContentTitle;
            this.ArticleURL = model.ArticleURL;
            this.IsFavoriteOpenStatus = model.ContentOpenStatus == open ? true : false;
        }

        public string CreateDate { get; set; }

        public string ContentSeqNo { get; set; }

        public string FavoriteContentTitle { get; set; }

        public string ArticleURL { get; set; }

        public bool IsFavoriteOpenStatus { get; set; }
    }
}
