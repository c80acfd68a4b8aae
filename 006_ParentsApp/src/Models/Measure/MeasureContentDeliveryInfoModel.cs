namespace ParentsApp.Models.Measure
{
    /// <summary>
    /// News delivery information model
    /// </summary>
    /// <remarks>
    /// REFERENCE: https://github.com/Tealium/android-sdk.git - TealiumInfoPanelFragment
    /// </remarks>
    public class MeasureContentDeliveryInfoModel
    {
        /// <summary>
        /// Send interest or not
        /// </summary>
        public bool IsSendInterests { get; set; }

        /// <summary>
        /// Send ZIP Code or not
        /// </summary>
        public bool IsSendZip { get; set; }

        /// <summary>
        /// Send child grade or not
        /// </summary>
        public bool IsSendSelectChildGrade { get; set; }

        /// <summary>
        /// Send child style or not
        /// </summary>
        public bool IsSendSelectChildStyle { get; set; }

        /// <summary>
        /// Whether to send child ID
        /// </summary>
        public bool IsSendSelectChildId { get; set; }

        /// <summary>
        /// Determine whether to send UID
        /// </summary>
        public bool IsSendUID { get; set; }

        /// <summary>
        /// Any value to set
        /// </summary>
        public Dictionary<string, object> OtherParams { get; set; }
    }
}
