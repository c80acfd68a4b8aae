/*
 * Page whose constructor only builds its XAML-declared controls.
 */
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class PrintImageDetailsView: ContentPage
{
    public PrintImageDetailsView()
    {
        // Required before any named XAML element can be used.
        InitializeComponent();
    }
}
