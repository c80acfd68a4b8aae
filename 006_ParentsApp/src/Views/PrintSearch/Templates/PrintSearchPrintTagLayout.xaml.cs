/*
 * A MAUI content view whose controls are declared in its paired XAML.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.PrintSearch.Templates
{
    public partial class PrintSearchPrintTagLayout : ContentView
    {
        public PrintSearchPrintTagLayout()
        {
            // Builds those XAML-declared controls; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
