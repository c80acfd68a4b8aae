namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model to hold the amount of scrolling on the child selection screen
    /// </summary>
    public class ChildOfSelectionModel
    {
        /// <summary>
        /// Amount of scrolling
        /// </summary>
        public double ScrollY { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        public string ChildSerial { get; set; } = AppSettings.ChildSerialValueForNone;
    }
}
