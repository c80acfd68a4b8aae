/*
 * Base view model that adds a bindable IsTapped flag and raises a change notification on every
 * set.
 */
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

public class TappableViewModel : ViewModelBase
{
    private bool isTapped;

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }
}
