/*
 * Code-behind whose constructor builds this InfoAreaScrollView subclass from its paired XAML
 * markup.
 */
using ParentsApp.Controls;

namespace ParentsApp.Views.ListViews;
public partial class EducationInfoListView : InfoAreaScrollView
{
    public EducationInfoListView()
    {
        InitializeComponent();
    }
}
