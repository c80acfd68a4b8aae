/*
 * Gives the education search list its cell type and a selector that hands every item, section and
 * index the same template.
 */
using System.CodeDom.Compiler;
using ParentsApp.Views.Templates;

namespace ParentsApp.Views.EducationSearch;

public partial class EducationSearchCell : VirtualViewCell
{
	public EducationSearchCell()
	{
		InitializeComponent();

    }
}

public class EducationSearchTemplateSelector : VirtualListViewItemTemplateSelector
{
	public override DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex)
	{
		// Returns whatever template is set, by default one that creates EducationSearchCell.
		return EducationSearchTemplate;
	}

	public DataTemplate EducationSearchTemplate { get; set; } = new DataTemplate(typeof(EducationSearchCell));
}
