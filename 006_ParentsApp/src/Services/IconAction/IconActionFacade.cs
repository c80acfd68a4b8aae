/*
 * Chooses which IconActionBaseService subclass will handle icon actions for the child currently
 * displayed, after building the request that every subclass shares. Guest mode takes the guest
 * parent serial and the guest child list. Otherwise family key info is loaded synchronously, and
 * the child's registration status and customer number decide between the linked-member,
 * non-linked-member and non-member handlers. Any failure during construction is recorded to crash
 * reporting and swallowed, which leaves IconActionService null, so callers must check it before
 * use.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.ModalInfo;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.IconAction
{
    /// <summary>
    /// ファサード - アイコンアクション
    /// </summary>
    public class IconActionFacade
    {
        #region プロパティ

        /// <summary>
        /// アイコンアクションの処理
        /// </summary>
        public IconActionBaseService IconActionService { get; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IconActionFacade()
        {
            try
            {
                var appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
                var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                var settingsService = ViewModelLocator.Resolve<ISettingsService>();

                // DisplayChildren selects the displayed child from the child collection, and the
                // same value is used in both branches. A key that does not exist throws and ends
                // in the catch below.
                var diplayModel = settingsService.DisplayChildren;
                var request = new IconActionRequestModel();
                if (appCacheService.IsNoAuth)
                {
                    // ゲスト体験の場合
                    request.ParentSerial = settingsService.NoAuthParentSerial;
                    // Guest data comes entirely from settings and AccountUtil; no network call is
                    // made.
                    request.Child = AccountUtil.GetNoAuthChildren()[diplayModel];

                    IconActionService = new IconActionForNoauthService(request);
                }
                else
                {
                    // ログイン済の場合
                    var familyKeyInfo = Task.Run(() => familyKeyService.PopFamilyKeyInfoAsync()).GetAwaiter().GetResult();
                    // If familyKeyInfo is null, both ParentSerial and Child stay null. A null
                    // Child then fails both member checks and falls through to the non-member
                    // handler.
                    request.ParentSerial = familyKeyInfo?.ParentSerial;
                    request.Child = familyKeyInfo?.Children[diplayModel];

                    // A member counts as linked only with a non-empty customer number; a member
                    // without one is handled as a non-linked member.
                    if (request.Child?.RegistrationStatus == Const.REGISTER_STATUS_MEMBER && !string.IsNullOrEmpty(request.Child.CustomerNumber))
                    {
                        IconActionService = new IconActionForAuthLinkedMemberService(request);
                    }
                    else if (request.Child?.RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                    {
                        IconActionService = new IconActionForAuthNonLinkedMemberService(request);
                    }
                    else
                    {
                        // Reached for any status other than member, including a null child.
                        IconActionService = new IconActionForAuthNonMemberService(request);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded and not rethrown, so object construction still
                // succeeds.
                DependencyService.Get<ICrashlyticsService>().RecordException(ex, null);
            }
        }
        #endregion
    }
}
