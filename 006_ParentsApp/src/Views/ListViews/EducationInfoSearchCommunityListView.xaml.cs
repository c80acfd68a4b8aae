using System;
using ParentsApp;

namespace ParentsApp.Views.ListViews;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class EducationInfoSearchCommunityListView : Microsoft.Maui.Controls.VirtualListView, IDisposable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EducationInfoSearchCommunityListView" /> class.
    /// </summary>
    public EducationInfoSearchCommunityListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Disposes of resources used by the list view.
    /// </summary>
    public void Dispose()
    {
        // The null-conditional call skips disposal when Handler is null or not IDisposable. Any
        // exception is caught here, so Dispose does not throw.
        try
        {
            (Handler as IDisposable)?.Dispose();
            // This is reached only if disposing the handler did not throw.
            GC.SuppressFinalize(this);
        }
        catch (Exception ex)
        {
        }
    }
}
