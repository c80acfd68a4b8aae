using System;
using System.Collections.Generic;

namespace ParentsApp.Models
{
    /// <summary>
    /// A news item with its publish state, view count, text, attachments and audit strings.
    /// CreatedLocal and UpdatedLocal rebuild local display text from the stored UTC strings on each
    /// read.
    /// </summary>
    public class NewsModel
    {
        public Int32 ID { get; set; }
        public Int32 UserID { get; set; }
        public Int32 Marhala_ID { get; set; }
        public bool Published { get; set; }
        public Int32 VeiwCount { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public string AddedFrom { get; set; }
        public string AddedBy { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
        public bool Deleted { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
        public List<Attachments> Attachments { get; set; }

        public string CreatedLocal
        {
            get
            {
                // Null or empty is returned as it is. Otherwise Tools.ConvertToLocalTime applies
                // the "yyyy-MM-dd HH:mm:ss" pattern.
                if (!string.IsNullOrEmpty(CreatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(CreatedOnUtc, "yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return CreatedOnUtc;
                }
            }
        }
        public string UpdatedLocal
        {
            get
            {
                // This follows the same rule for UpdatedOnUtc, so an item that was never updated
                // keeps its empty or null value.
                if (!string.IsNullOrEmpty(UpdatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(UpdatedOnUtc, "yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return UpdatedOnUtc;
                }
            }
        }
    }
}
