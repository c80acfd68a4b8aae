/*
 * Answers requests from web content with JSON strings and native page navigation. The two Get
 * methods read the cached family key info and serialize it into JS models; the second also adds
 * the session key. OpenNativePage picks a page by comparing a name string. OpenConnectionTalk
 * builds a URL from the parent serial, passes it through single sign-on and opens the result in a
 * web view. All navigation uses one service resolved in the static constructor, so
 * ViewModelLocator must be able to resolve it before this class is first used.
 */
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Family;
using ParentsApp.Models.JS;
using ParentsApp.Services.Auth;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.Common
{
    public class CommonWebViewUtil
    {
        private static readonly Services.Navigation.INavigationService NavigationService;

        static CommonWebViewUtil()
        {
            NavigationService = ViewModelLocator.Resolve<Services.Navigation.INavigationService>();
        }
        public static async Task<string> GetAuthAndProfileJson()
        {
            var appCacheUtil = ViewModelLocator.Resolve<Services.AppCache.IAppCacheService>();
            // The profile lookup runs only when authenticated, so an unauthenticated user always
            // gets a profile flag of false.
            var isAuth = !appCacheUtil.IsNoAuth;
            var isProfileRegisterred = false;
            if (isAuth)
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                // A null or empty ProfileName counts as not registered.
                if (!string.IsNullOrEmpty(familyKeyInfo.ProfileName))
                {
                    isProfileRegisterred = true;
                }
            }
            // The flags are serialized as the strings "true" or "false", not JSON booleans,
            // because bool.ToString gives "True" or "False" and ToLower lowercases it.
            var jsGetAuthAndProfileModel = new JSGetAuthAndProfileModel()
            {
                AuthFlag = isAuth.ToString().ToLower(),
                ProfileNameRegistFlag = isProfileRegisterred.ToString().ToLower(),
            };
            return JsonConvert.SerializeObject(jsGetAuthAndProfileModel);
        }

        public static async Task<string> GetGuardianChildrenInfoJson()
        {
            var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
            var authService = ViewModelLocator.Resolve<IAuthService>();
            // If no session is returned, SessionKey is serialized as null.
            var session = authService.PopSessionKey(true);
            var jsAccountModel = new JSAccountResponseModel()
            {
                SessionKey = session?.Id,
                GuardianSeqNumber = familyKeyInfo.ParentSerial,
                PrefectureCode = familyKeyInfo.PrefCode,
                ProfileName = familyKeyInfo.ProfileName,
                AddressCode = familyKeyInfo.AddressCode,
                GuardianTutorFlag = familyKeyInfo.GuardianTutorFlag,
                ParentInterestList = familyKeyInfo.Interests,
                ChildrenList = familyKeyInfo.Children.Select(c =>
                {
                    // Each cached child is copied field by field into the JS shape, so ChildSerial
                    // becomes ChildrenSeqNo and SchoolYear becomes TargetGradeCode.
                    return new JSChildResponseModel
                    {
                        ChildrenSeqNo = c.ChildSerial,
                        TargetGradeCode = c.SchoolYear,
                        StyleCode = c.StyleCode,
                        ProductLineCode = c.ProductLineCode,
                    };
                }).ToList(),
            };
            return JsonConvert.SerializeObject(jsAccountModel);
        }

        public static async Task OpenNativePage(string pageName, JSHandlerModel jSHandlerModel)
        {
            // A page name that matches none of the three constants does nothing.
            if (pageName == Const.RESPONSE_MESSAGE_FIRSTVERIFICATION_VIEW)
            {
                await NavigationService.NavigateToNavigationModalAsync<FirstVerificationViewModel>(jSHandlerModel);
            }
            else if (pageName == Const.RESPONSE_MESSAGE_PROFILE_SETTIING_VIEW)
            {
                var profileSettingPage = PageHelper.CreatePage(typeof(ProfileSettingViewModel), null);
                // The page is pushed inside a modal navigation wrapper first, and its view model
                // is given the JS model only after the push completes.
                await Application.Current.MainPage.Navigation.PushModalAsync(new ModalNavigationPage(profileSettingPage));
                await (profileSettingPage.BindingContext as ViewModelBase).InitializeAsync(jSHandlerModel);
            }
            else if (pageName == Const.RESPONSE_MESSAGE_SIGN_IN_VIEW)
            {
                await OpenSignInViewFromCommunity();
                // The sign-in view is pushed onto the main stack before the modal that made the
                // request is left.
                await NavigationService.NavigateFromModalToPreviousPage();
            }
        }

        // コミュニティからのログインのために
        public static async Task OpenSignInViewFromCommunity()
        {
            var page = (Application.Current.MainPage as CustomNavigationView);
            var signInView = new SignInView();
            var viewModel = signInView.BindingContext as SignInViewModel;
            viewModel.IsBackButtonVisibled = true;
            viewModel.IsHeaderVisibled = true;
            await page.PushAsync(signInView);

            // Initialization runs after the push, with a model whose TriggerFromJs is set.
            await viewModel.InitializeAsync(new JSHandlerModel()
            {
                TriggerFromJs = true,
            });
        }

        //家族つながるトーク起動
        public static async Task OpenConnectionTalk(bool isIOSModal = false)
        {
            var keyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
            // For ParentSerial 123, the query "s_app_id=123&transit=app" is combined with
            // Const.URL_CONNECTION_TALK.
            var oldSystemURL = UriHelper.CombineQuery(Const.URL_CONNECTION_TALK, $"s_app_id={keyInfo.ParentSerial}&transit=app");
            // The web view opens the URL returned by single sign-on, not the URL built above.
            var ssoURL = await new ParentSingleSignOnService().Execute(oldSystemURL);
            var request = new WebViewRequestModel()
            {
                ContentUrl = ssoURL
            };
            await NavigationService.NavigateToWebViewAsync(request, false, isIOSModal);
        }
    }
}
