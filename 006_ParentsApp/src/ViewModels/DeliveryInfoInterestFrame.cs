/*
 * Plain data holder for one interest option: its type, Row and Column position, title, and a
 * selection flag.
 */
using ParentsApp.Models.Types;

namespace ParentsApp.ViewModels
{
    public class DeliveryInfoInterestFrame
    {
        public InterestType Interest { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public string Title { get; set; }
        public bool IsSelect { get; set; }
    }
}
