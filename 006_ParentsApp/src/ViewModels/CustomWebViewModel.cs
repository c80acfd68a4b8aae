/*
 * Runs the base web view model's initialization with the navigation data and sends any exception
 * from it to HandleException rather than letting it escape.
 */
using System;
using System.Threading.Tasks;

namespace ParentsApp.ViewModels
{
    public class CustomWebViewModel : Base.AbstructWebViewModel
    {
        public CustomWebViewModel(
            Services.Education.IEducationService educationService, 
            Services.FamilyKey.IFamilyKeyService familyKeyService) :
            base(educationService, familyKeyService)
        {
        }

        public override async Task InitializeAsync(object navigationData)
        {
            // Without this catch, a failure in base initialization would fault the returned task
            // for the caller.
            try
            {
                await base.InitializeAsync(navigationData);
            }
            catch (Exception ex)
            {
                await this.HandleException(ex, true);
            }
        }
    }
}
