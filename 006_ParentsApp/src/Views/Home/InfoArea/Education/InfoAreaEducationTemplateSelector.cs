/*
 * Chooses the cell template for each row of a virtual list from the runtime type of that row's
 * data. Title, one-column and empty cell data each map to their own settable template property,
 * whose default builds the matching renderer; section and item indexes play no part in the choice.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.Home.InfoArea.Education;

/// <summary>
/// IAEducationのリストのテンプレート
/// </summary>
public class InfoAreaEducationTemplateSelector : VirtualListViewItemTemplateSelector
{
    /// <summary>
    /// タイトルのテンプレート
    /// </summary>
    public DataTemplate TitleTemplate { get; set; } = new DataTemplate( typeof( TitleCellItemRenderer ) );

    /// <summary>
    /// 1列のテンプレート
    /// </summary>
    public DataTemplate OneCellTemplate { get; set; } = new DataTemplate( typeof( OneCellItemRenderer ) );

    /// <summary>
    /// 空セルのテンプレート
    /// </summary>
    public DataTemplate EmptyTemplate { get; set; } = new DataTemplate( typeof( EmptyCellItemRenderer ) );

    /// <summary>
    /// テンプレートを選択
    /// </summary>
    /// <param name="item">ListData</param>
    /// <param name="sectionIndex">セクション</param>
    /// <param name="itemIndex">アイテム</param>
    /// <returns>DataTemplate</returns>
    public override DataTemplate? SelectTemplate( object item, int sectionIndex, int itemIndex )
    {
        // The `is` checks also match derived types and are tried in order, so data matching more
        // than one check takes the first template.
        if ( item is ParentsApp.ViewModels.Home.InfoArea.ListData.EducationTitleCellData )
        {
            return TitleTemplate;
        }
        else if ( item is ParentsApp.ViewModels.Home.InfoArea.ListData.EducationOneCellData )
        {
            return OneCellTemplate;
        }
        else if ( item is ParentsApp.ViewModels.Home.InfoArea.ListData.EducationEmptyCellData )
        {
            return EmptyTemplate;
        }
        // Data of any other type, and null, falls through to no template.
        return null;
    }
}
