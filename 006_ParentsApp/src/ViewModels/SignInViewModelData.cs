/*
 * Carries the header and back-button visibility flags that SignInViewModel.InitializeAsync copies
 * onto its own properties.
 */
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class SignInViewModelData
    {
        public bool IsHeaderVisibled { get; set; }

        public bool IsBackButtonVisibled { get; set; }
    }
}
