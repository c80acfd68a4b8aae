namespace ParentsApp.Models.News
{
    /// <summary>
    /// Memory-only model for the latest child serial and news serial when displaying news information
    /// </summary>
    public class NewsLatestModel
    {
        /// <summary>
        /// Child serial number
        /// </summary>
        public string ChildSerial { get; set; }

        /// <summary>
        /// Latest news serial number
        /// </summary>
        public string LatestNewsSerial { get; set; }
    }
}
