using System;
using ParentsApp;

namespace ParentsApp.Views.ListViews;

public partial class EducationInfoSearchListView : Microsoft.Maui.Controls.VirtualListView, IDisposable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EducationInfoSearchListView" /> class.
    /// </summary>
    public EducationInfoSearchListView()
    {
        InitializeComponent();
        // This is set after InitializeComponent, so it overrides any selection mode from XAML and
        // items cannot be selected.
        SelectionMode = Microsoft.Maui.SelectionMode.None;
    }

    /// <summary>
    /// Disposes of resources used by the list view.
    /// </summary>
    public void Dispose()
    {
        // Exceptions from disposing the handler stay inside Dispose. A null or non-disposable
        // Handler is skipped.
        try
        {
            (Handler as IDisposable)?.Dispose();
            GC.SuppressFinalize(this);
        }
        catch (Exception ex)
        {
        }
    }
}
