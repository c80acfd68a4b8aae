/*
 * Holds one date as two strings plus a DateType marker.
 */
namespace ParentsApp.Models
{
    public class CustmDate
    {
        public string Hdate { get; set; }
        public string Gdate { get; set; }
        public string DateType { get; set; }
    }
}
