using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
///  CommentViolationReportView
/// </summary>
public partial class CommentViolationReportView : ContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommentViolationReportView">class</see>.
    /// </summary>
    public CommentViolationReportView()
    {
        // Builds the page from XAML; ViewModelLocator.AutoWireViewModel attaches the view model,
        // so no BindingContext is set here.
        InitializeComponent();
    }
}
