/*
 * Resolves the navigation service from ViewModelLocator on construction and keeps it in a
 * read-only field.
 */
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// サインイン画面のヘルパークラス
    /// </summary>
    public class SignInViewModelHelper
    {
        private readonly INavigationService navigationService;

        public SignInViewModelHelper()
        {
            navigationService = ViewModelLocator.Resolve<INavigationService>();
        }
    }
}
