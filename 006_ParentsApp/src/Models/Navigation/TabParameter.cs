namespace ParentsApp.Models.Navigation
{
    /// <summary>
    /// Model for tab argument/return model
    /// </summary>
    public class TabParameter
    {
        /// <summary>
        /// TabIndex
        /// </summary>
        public int TabIndex { get; set; }
    }
}
