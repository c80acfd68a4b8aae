namespace ParentsApp.Views;

/// <summary>
/// プリント一覧のコレクションビューのテンプレート選択。区切り用の空白アイテムも PrintLayoutTemplate が描くため、
/// プリントのアイテムはすべて同じテンプレートになる。
/// </summary>
public class PrintItemCollectionViewTemplateSelector : DataTemplateSelector
{
    private static readonly DataTemplate printLayoutTemplate = new DataTemplate(() => new Templates.PrintLayoutTemplate());

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        return printLayoutTemplate;
    }
}
