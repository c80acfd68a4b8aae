/*
 * Turns a school year type into picker data by copying its value into Id and its name into
 * SchoolYear at construction.
 */
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Education
{
    // ピッカー用データ
    public class PickerData
    {
        public PickerData(SchoolYearType schoolYearType)
        {
            Id = schoolYearType.Value;
            SchoolYear = schoolYearType.Name;
        }

        public string Id { get; set; }

        public string SchoolYear { get; set; }
    }
}
