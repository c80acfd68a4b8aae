/*
 * Creates a cell whose content comes entirely from its paired XAML markup.
 */
using Microsoft.Maui.Controls;
namespace ParentsApp.Views.Home.InfoArea.Campaign;
public partial class TitleCellItemRenderer : VirtualViewCell
{
	public TitleCellItemRenderer()
	{
		// Without this call, the XAML-declared content is never built.
		InitializeComponent();
	}
}
