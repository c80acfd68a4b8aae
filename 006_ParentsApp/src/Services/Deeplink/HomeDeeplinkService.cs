/*
 * Handles home deep links by turning the "to" query parameter into a shortcut icon and opening it
 * from the home tab. Execute finds the home tab's view model and maps the query to an icon. It
 * then asks the shortcut-menu area to open that screen. Initialize and Terminate only defer to the
 * base class.
 */
using System.Collections.Specialized;
using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.Views;

namespace ParentsApp.Services.Deeplink
{
    public class HomeDeeplinkService : DeepLinkService
    {
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override async Task Execute(NameValueCollection query)
        {
            // A link without a query does nothing.
            if (query == null)
            {
                return;
            }

            // Assumes the home tab's main view is a HomeView whose BindingContext is a
            // HomeViewModel.
            HomeViewModel homeViewModel = ((ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView).BindingContext as HomeViewModel);
            var iconId = ConvertQueryToIconId(query);
            // If the mapped icon equals the enum's default value, no navigation takes place.
            if (iconId == default(EnumIconId))
            {
                return;
            }
            await homeViewModel.ShortcutMenuAreaViewModel.TransitionToViewAsync(iconId, true);
        }

        protected override void Terminate()
        {
            base.Terminate();
        }

        private EnumIconId ConvertQueryToIconId(NameValueCollection query)
        {
            // Only the "to" parameter is read; any other query keys are ignored.
            var deepLink = query.Get("to");
            if (string.IsNullOrEmpty(deepLink))
            {
                // A missing or empty "to" falls back to the all-menu icon.
                return EnumIconId.AllMenuIcon;
            }

            // Matching is exact and case-sensitive: "faq" maps to QuestionIcon, but "FAQ" falls to
            // the default all-menu icon.
            switch (deepLink)
            {
                // マイページ：こども大学
                case "university":
                    {
                        return EnumIconId.KidsCollegeIcon;
                    }
                // マイページ：学べるよ
                case "plus_app":
                    {
                        return EnumIconId.LearningStateIcon;
                    }
                // マイページ：教材一覧（学びのきっかけ）
                case "teaching_material":
                    {
                        return EnumIconId.EducationMaterialsIcon;
                    }
                // マイページ：こそだて相談
                case "councel":
                    {
                        return EnumIconId.ConsultationIndividualIcon;
                    }
                // マイページ：その他
                case "operation":
                    {
                        return EnumIconId.OperationIcon;
                    }
                // マイページ：受講支援
                case "activity_support":
                    {
                        return EnumIconId.ActivitySupportIcon;
                    }
                // マイページ：受講ルール
                case "lecture_rules":
                    {
                        return EnumIconId.LectureRulesIcon;
                    }
                // マイページ：マナびブックラボ
                case "library":
                    {
                        return EnumIconId.ManabiLibraryIcon;
                    }
                // マイページ：体験広場
                case "library_open":
                    {
                        return EnumIconId.TaikenHirobaIcon;
                    }
                // マイページ：ヘルプ
                case "faq":
                    {
                        return EnumIconId.QuestionIcon;
                    }
                // マイページ：つながる部屋
                case "talk":
                    {
                        return EnumIconId.ConnectionTalkIcon;
                    }
                // その他
                default:
                    {
                        return EnumIconId.AllMenuIcon;
                    }
            }
        }
    }
}
