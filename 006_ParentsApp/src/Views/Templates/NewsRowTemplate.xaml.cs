namespace ParentsApp.Views.Templates;

public partial class NewsRowTemplate : ContentView
{
    /// <summary>
    /// Row layout and bindings live in the XAML; this only loads it.
    /// </summary>
    public NewsRowTemplate()
    {
        InitializeComponent();
    }
}
