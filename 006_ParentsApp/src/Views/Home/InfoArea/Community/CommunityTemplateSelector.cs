/*
 * Picks the cell renderer for a community list item by testing the item's data type against four
 * cases in turn. Each template property defaults to its matching renderer and can be replaced
 * through its setter.
 */
using ParentsApp.ViewModels.Home.InfoArea.ListData;

namespace ParentsApp.Views.Home.InfoArea.Community;

public class CommunityTemplateSelector : VirtualListViewItemTemplateSelector {

    public DataTemplate OneCellTemplate { get; set; } = new DataTemplate(typeof(OneCellItemRenderer));
    public DataTemplate ButtonCellTemplate { get; set; } = new DataTemplate(typeof(ButtonCellItemRenderer));
    public DataTemplate EmptyCellTemplate { get; set; } = new DataTemplate(typeof(EmptyCellItemRenderer));
    public DataTemplate ErrorCellTemplate { get; set; } = new DataTemplate(typeof(ErrorCellItemRenderer));

    /// <summary>
    /// The section and item indexes are ignored, so only the item's runtime type decides. These are
    /// type tests, so a subclass of one of these data types gets that type's template.
    /// </summary>
    public override DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex) {

        if (item is CommunityOneCellData) {

            return OneCellTemplate;
        }
        if (item is CommunityButtonCellData) {
            
            return ButtonCellTemplate;
        }
        if (item is CommunityEmptyCellData) {
            
            return EmptyCellTemplate;
        }
        if (item is CommunityErrorCellData) {
            
            return ErrorCellTemplate;
        }

        // Any other item type, and a null item, gets no template.
        return null;
    }

}
