/*
 * Education list cell holding a title string plus the inherited Responder.
 */
namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class EducationTitleCellData : BaseEducationCellData
    {
        public string Title { get; set; }
    }
}
