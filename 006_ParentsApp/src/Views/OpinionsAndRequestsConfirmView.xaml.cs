/*
 * Code-behind that takes its view model from the binding context and re-measures the confirmation
 * scroll view when the view model signals initialization.
 */
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class OpinionsAndRequestsConfirmView : ContentPage
{
    OpinionsAndRequestsConfirmViewModel viewModel;
    public OpinionsAndRequestsConfirmView()
    {
        InitializeComponent();
        viewModel = BindingContext as OpinionsAndRequestsConfirmViewModel;
        viewModel.OnInitialized = ScrollViewUpdate;
    }

    public void ScrollViewUpdate()
    {
        // Marks the scroll view's size as stale so the layout measures it again.
        ConfirmScrollView.InvalidateMeasure();
    }
}
