/*
 * A MAUI content view whose visual content is defined in its paired XAML and built on
 * construction.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Templates;

public partial class CommunityNewsRowTemplate : ContentView
{
    public CommunityNewsRowTemplate()
    {
        // Named XAML elements stay null until this call builds the view.
        InitializeComponent();
    }
}
