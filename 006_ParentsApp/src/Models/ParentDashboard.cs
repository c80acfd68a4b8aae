using System;

namespace ParentsApp.Models
{
    /// <summary>
    /// Per-category counts for a parent's overview, one int per record kind, each defaulting to 0.
    /// </summary>
    public class ParentDashboard
    {
        public Int32 Absence { get; set; }
        public Int32 Late { get; set; }
        public Int32 Behavoir { get; set; }
        public Int32 Notes { get; set; }
        public Int32 Homework { get; set; }
        public Int32 Messages { get; set; }
        public Int32 News { get; set; }
        public Int32 Events { get; set; }
    }
}
