/*
 * Chooses which cell view the virtual list builds for each pick-up item by matching the item's
 * data type to one of five templates, each settable from outside. Title, one-column, two-column,
 * banner and empty items each get their own renderer; the two-column and empty renderers are
 * reused from the Campaign and Education namespaces.
 */
using Microsoft.Maui.Controls;
using ParentsApp.ViewModels.Home.InfoArea.ListData;

namespace ParentsApp.Views.Home.InfoArea.PickUp
{
    // ピックアップリストのレンダラ
    public class PickUpTempleteSelector : VirtualListViewItemTemplateSelector
    {
        public PickUpTempleteSelector() : base() { }

        // タイトルリストレンダラ
        public DataTemplate TitleTemplate { get; set; } = new DataTemplate(typeof(TitleCellItemRenderer));
        // 1カラムレンダラ
        public DataTemplate OneCellTemplate { get; set; } = new DataTemplate(typeof(OneCellItemRenderer));
        // 2カラムレンダラ
        public DataTemplate TwoCellTemplate { get; set; } = new DataTemplate(typeof(Campaign.TwoCellItemRenderer));
        // バナーレンダラ
        public DataTemplate BannerTemplate { get; set; } = new DataTemplate(typeof(BannerCellItemRenderer));
        // 空セルレンダラ
        public DataTemplate EmptyTemplate { get; set; } = new DataTemplate(typeof(Education.EmptyCellItemRenderer));

        /// <summary>
        /// Section and item positions are ignored; only the item's runtime type decides, tested in
        /// order, so a subclass passing an earlier check gets that earlier template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex)
        {
            // タイトルかどうか確認
            if (item is PickUpTitleCellData)
            {
                return TitleTemplate;
            }
            // 1カラムかどうか確認
            else if (item is PickUpOneCellData)
            {
                return OneCellTemplate;
            }
            // 2カラムかどうか確認
            else if (item is PickUpTwoCellData)
            {
                return TwoCellTemplate;
            }
            // バナーかどうか確認
            else if (item is PickUpBannerCellData)
            {
                return BannerTemplate;
            }
            // 空セルかどうか確認
            else if (item is PickUpEmptyCellData)
            {
                return EmptyTemplate;
            }
            else
            {
                // Any other type, and a null item, gets no template.
                return null;
            }
        }
    }
}
