/*
 * Defines a list cell built from its compiled XAML, and a template selector that returns one
 * template, by default one that creates that cell, for every item.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Home.ChildEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChildListViewCell : ViewCell
    {
        public ChildListViewCell()
        {
            this.InitializeComponent();
        }
    }

    public class HomeChildEditListViewSelector : DataTemplateSelector
    {

        public DataTemplate ChildListViewCell { get; set; } = new DataTemplate(typeof(ChildListViewCell));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item and container are ignored, so each row uses the same template.
            return this.ChildListViewCell;
        }
    }

}
