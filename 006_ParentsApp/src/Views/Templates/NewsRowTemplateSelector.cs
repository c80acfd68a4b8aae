/*
 * Chooses the row template for a news list entry from the runtime type of its bound view model.
 * Child news items get one template and community news items get another. Both templates are
 * settable properties, each defaulting to a new template of its row view.
 */
using ParentsApp.ViewModels.News;

namespace ParentsApp.Views.Templates
{
    /// <summary>
    /// お知らせ一覧のRowTemplateを切り替えるためのセレクター
    /// </summary>
    public class NewsRowTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ChildNewsRowTemplate { get; set; } = new DataTemplate(typeof(NewsRowTemplate));
        public DataTemplate CommunityNewsRowTemplate { get; set; } = new DataTemplate(typeof(CommunityNewsRowTemplate));

        /// <summary>
        /// テンプレートの切り替え処理
        /// </summary>
        /// <param name="item">バインドするViewModel</param>
        protected override DataTemplate? OnSelectTemplate(
            object item,
            BindableObject container)
        {
            // 取得するViewModelの型別にテンプレートを切り替える
            if (item is ChildNewsItemViewModel)
            {
                return ChildNewsRowTemplate;
            }
            else if (item is CommunityNewsItemViewModel)
            {
                return CommunityNewsRowTemplate;
            }

            // An item of any other type matches neither check, so no template is returned for it.
            return null;
        }
    }
}
