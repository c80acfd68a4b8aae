/*
 * Pick-up cell holding a title; the Zalritozemi list uses it for its no-article message.
 */
namespace ParentsApp.ViewModels.Home.InfoArea.ListData
{
    public class PickUpTitleCellData : BasePickUpCellData
    {
        public string Title { get; set; }
    }
}
