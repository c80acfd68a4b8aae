/*
 * Code-behind for a reusable view whose constructor loads its XAML-defined layout.
 */
using ParentsApp.Converters;

namespace ParentsApp.Views.Templates;

public partial class MyCommentLayoutTemplate : ContentView
{
    public MyCommentLayoutTemplate()
    {
        // Builds the XAML-declared content; without this call the view has no content.
        InitializeComponent();
    }
}
