/*
 * Gathers the fields of several daily record kinds into one flat shape: absence, behavior, late,
 * note and homework-style title and details, each for one Member_ID. Date picks HijriDate or GDate
 * from clsGeneral.DateType at read time. LateMinutes is a string here, whereas the Late model
 * stores it as an int.
 */
namespace ParentsApp.Models
{
    public class DayMowzba
    {
        public long Member_ID { get; set; }
        public string Absence_Day_Type { get; set; }
        public string Periods { get; set; }
        public string AbsenceDetails { get; set; }
        public decimal Alhasm { get; set; }
        public int HijriDate { get; set; }
        public int GDate { get; set; }
        public string Notes { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string BehaviorType { get; set; }
        public string BehaviorDetails { get; set; }
        public string SchoolRole { get; set; }
        public string EnterDate { get; set; }
        public string EnterTime { get; set; }
        public string ExitTime { get; set; }
        public string LateMinutes { get; set; }
        public string LateDayType { get; set; }
        public string NoteType { get; set; }
        public string NoteDetails { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public string Date
        {
            get
            {
                // The value is re-read on every access, so changing clsGeneral.DateType alters
                // what existing objects display. Only the exact "h" selects HijriDate.
                if (clsGeneral.DateType == "h")
                {
                    return Tools.ConvertToDateFormat(HijriDate.ToString());
                }
                else
                {
                    return Tools.ConvertToDateFormat(GDate.ToString());
                }
            }
        }
    }
}
