/*
 * Chooses the cell template for each virtual-list item by matching the item's runtime data type.
 * Title, one-cell, two-cell and empty campaign cell data each map to a settable DataTemplate
 * property. Each property defaults to a template built from its renderer view type.
 */
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using ParentsApp.Views.Home.InfoArea.Campaign;

namespace ParentsApp.Views.Home.InfoArea.Campaign;

public class CampaignTemplateSelector : VirtualListViewItemTemplateSelector
{
    public DataTemplate TitleCellTemplate { get; set; } = new(typeof(TitleCellItemRenderer));
    public DataTemplate OneCellTemplate { get; set; } = new(typeof(Education.OneCellItemRenderer));
    public DataTemplate TwoCellTemplate { get; set; } = new(typeof(TwoCellItemRenderer));
    public DataTemplate EmptyCellTemplate { get; set; } = new(typeof(EmptyCellItemRenderer));

    /// <summary>
    /// Only the item's type decides the result; the section and item indexes are ignored.
    /// </summary>
    public override DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex)
    {
        switch (item)
        {
            case CampaignTitleCellData _:
                return TitleCellTemplate;
            case CampaignOneCellData _:
                return OneCellTemplate;
            case CampaignTwoCellData _:
                return TwoCellTemplate;
            case CampaignEmptyCellData _:
                return EmptyCellTemplate;
            // Any other item type falls through to null; the null-forgiving operator only silences
            // the nullable warning.
            default:
                return null!;
        }
    }
}
