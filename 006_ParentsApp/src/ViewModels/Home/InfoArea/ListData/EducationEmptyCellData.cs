/*
 * Education list cell carrying nothing beyond the inherited Responder.
 */
namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class EducationEmptyCellData : BaseEducationCellData
    {
    }
}
