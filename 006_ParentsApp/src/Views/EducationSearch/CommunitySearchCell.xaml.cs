/*
 * Pairs a list cell with a selector that returns one template for every item, whatever the item,
 * section or index.
 */
using System.CodeDom.Compiler;
using ParentsApp.Views.Templates;

namespace ParentsApp.Views.EducationSearch;

public partial class CommunitySearchCell : VirtualViewCell
{
	public CommunitySearchCell()
	{
		InitializeComponent();
    }
}

public class CommunitySearchTemplateSelector : VirtualListViewItemTemplateSelector
{
	public override DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex)
	{
		// Any template assigned to the property replaces the default for all items.
		return CommunitySearchTemplate;
	}

	public DataTemplate CommunitySearchTemplate { get; set; } = new DataTemplate(typeof(CommunitySearchCell));
}
