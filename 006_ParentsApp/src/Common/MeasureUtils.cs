/*
 * Builds key/value payloads about the family, its selected child and the content or search being
 * viewed, and passes each one to TealiumSettings.TrackEvent under an event name. Most methods
 * follow the same path. They fetch family info with AccountUtil.PopFamilyKeyInfoAsync and take the
 * child at SettingsService.DisplayChildren. They derive the child's grade from ProductLineCode, or
 * from SchoolYear when AppCacheService.IsNoAuth is set, and join the interest codes with commas.
 * Some also add a zip code looked up through IAddressService by GetZipCode. The two static service
 * fields are shared by every method. Nearly all methods catch their own exceptions and report them
 * to ICrashlyticsService, so a failed lookup drops that one event instead of reaching the caller.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Address;
using ParentsApp.Models.Family;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Types;
using ParentsApp.Services.Address;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ParentsApp.Common
{
    public static class MeasureUtils
    {
        /// <summary>
        /// Maximum number of characters of a title that SendEventFromCommunityTab keeps before
        /// sending it.
        /// </summary>
        private const int QUESTION_TITLE_LENGTH_FOR_TEALIUM = 40;

        // child名刺情報送信
        public static readonly string KeyChildGrade = "child{0}_grade";
        /// <summary>
        /// Format string whose {0} is the 1-based position of a child in Children, so the second
        /// child gets the key "child2_status".
        /// </summary>
        public static readonly string KeyChildStatus = "child{0}_status";
        /// <summary>
        /// Default status value written by CreateParamChildInfoStatus for any child whose
        /// RegistrationStatus does not equal "3".
        /// </summary>
        public static readonly string ValueNomMemberChildStatus = "nonmember";
        /// <summary>
        /// Status value written only when RegistrationStatus equals "3".
        /// </summary>
        public static readonly string ValueMemberChildStatus = "member";
        /// <summary>
        /// Per-child style key with the same 1-based {0} placeholder as the grade and status keys.
        /// </summary>
        public static readonly string KeyChildStyle = "child{0}_style";
        /// <summary>
        /// Plain key with no placeholder that carries the number of children. Both
        /// CreateParamChildInfoStatus and SendEventFormerChildrenMember add it once per payload.
        /// </summary>
        public static readonly string KeyChildNumber = "child_number";

        // 初回登録時
        private static readonly string EventNameRegistChildInfo = "event_regist_child_info";

        // ホーム表示時（moto利用者向け）
        private static readonly string EventNameUpdateMotoStatus = "event_update_moto_status";

        /// <summary>
        /// Used as both the key and the value of the extra parameter in
        /// SendEventFormerChildrenMember, so the payload holds "child_update_complete" =
        /// "child_update_complete".
        /// </summary>
        private static readonly string KeyValueChildUpdateComplete = "child_update_complete";

        /// <summary>
        /// Like KeyValueChildUpdateComplete, this is added as a key whose value is the same string,
        /// marking the moto-status event.
        /// </summary>
        private static readonly string KeyValueUpdateMotoStatus = "update_moto_status";

        //子供情報

        private static readonly string KeyChildMotoStatus = "child{0}_moto_status";

        /// <summary>
        /// String form of a set flag. Children's MemberInfoDifferenceFlag and FormerMemberFlag are
        /// compared against it as text, so a value such as "true" does not count as set.
        /// </summary>
        private static readonly string TrueString = "1";


        // zip情報送信
        private static readonly string EventNameSettingInfo = "event_setting_info";

        /// <summary>
        /// Resolved once, when the class is first used, and shared by all methods. The locator
        /// therefore has to be able to supply IAppCacheService before any member of this class is
        /// touched.
        /// </summary>
        private static readonly IAppCacheService AppCacheService = ViewModelLocator.Resolve<IAppCacheService>();

        /// <summary>
        /// Shared settings service; its DisplayChildren value is used as the index of the selected
        /// child in Children throughout the class.
        /// </summary>
        private static readonly ISettingsService SettingsService = ViewModelLocator.Resolve<ISettingsService>();
        /// <summary>
        /// Sends up to two events from one family-info fetch. The first, event_regist_child_info,
        /// is sent only if some child has MemberInfoDifferenceFlag "1". The second,
        /// event_update_moto_status, follows only if some child also has FormerMemberFlag "1".
        /// </summary>
        public static async Task SendEventFormerChildrenMember()
        {
            try
            {
                var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                // If this returns null, the Any call below throws inside the try, and the
                // exception is recorded instead of sent.
                var latestfamilyKeyInfo = await familyKeyService.PopFamilyKeyInfoAsync();

                // With no child flagged as changed, the method ends here and neither event is
                // sent, even if some child has FormerMemberFlag set.
                if (!latestfamilyKeyInfo.Children.Any(item => item.MemberInfoDifferenceFlag == TrueString))
                {
                    return;
                }

                // Extra parameter that CreateParamChildInfoStatus appends after the per-child
                // keys. It has to differ from every generated key, or Dictionary.Add throws.
                var otherParam = new Dictionary<string, object>
                {
                    { KeyValueChildUpdateComplete, KeyValueChildUpdateComplete }
                };
                // Flags in order: grade on, member status off, style on, child count on.
                // SendEventChildInfoStatusToTealium has its own try/catch, so a failure while
                // building or sending this event does not stop the moto-status event below.
                MeasureUtils.SendEventChildInfoStatusToTealium(
                    MeasureUtils.EventNameRegistChildInfo,
                    latestfamilyKeyInfo,
                    true,
                    false,
                    true,
                    true,
                    otherParam);

                // Second gate: the moto-status event is sent only if at least one child has
                // FormerMemberFlag exactly "1".
                if (!latestfamilyKeyInfo.Children.Any(item => item.FormerMemberFlag == TrueString))
                {
                    return;
                }

                var eventParam = new Dictionary<string, object>();
                // One key per child, numbered from 1. For three children the payload gets
                // child1_moto_status, child2_moto_status and child3_moto_status, then child_number
                // = 3.
                for (var i = 0; i < latestfamilyKeyInfo.Children.Count; i++)
                {
                    var key = string.Format(MeasureUtils.KeyChildMotoStatus, (i + 1));
                    // A null flag is sent as an empty string so that every child still has its key
                    // in the payload.
                    eventParam.Add(key, latestfamilyKeyInfo.Children[i].FormerMemberFlag ?? string.Empty);
                }

                eventParam.Add(MeasureUtils.KeyChildNumber, latestfamilyKeyInfo.Children.Count);
                eventParam.Add(MeasureUtils.KeyValueUpdateMotoStatus, MeasureUtils.KeyValueUpdateMotoStatus);

                // Sent directly rather than through CreateParamChildInfoStatus, because these
                // per-child keys are not among the ones that helper can build.
                TealiumSettings.TrackEvent(MeasureUtils.EventNameUpdateMotoStatus, eventParam);
            }
            catch (Exception ex)
            {
                // DependencyService.Get can return null when no implementation is registered; the
                // null-conditional call then skips the recording.
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends event_setting_info carrying only the family's zip code. Callers that already hold
        /// family info can pass it to avoid another fetch.
        /// </summary>
        public static async Task SendEventZipCode(FamilyKeyInfoResponseDataModel latestFamilyKeyInfo = null)
        {
            // Unauthenticated users get no zip event at all, and no family info is fetched for
            // them.
            if (AppCacheService.IsNoAuth)
            {
                return;
            }

            try
            {
                // Without a supplied model, the info comes from AccountUtil.GetFamilyKeyInfoAsync,
                // not from the Pop variant that the other methods use.
                if (latestFamilyKeyInfo == null)
                {
                    var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                    latestFamilyKeyInfo = await AccountUtil.GetFamilyKeyInfoAsync();
                }

                // A missing or empty zip code sends nothing rather than an empty value. This
                // differs from GetZipCode, which substitutes a fallback string.
                if (string.IsNullOrEmpty(latestFamilyKeyInfo.ZipCode))
                {
                    return;
                }

                // The payload holds a single entry keyed by MeasureType.Zip.
                var eventParam = new Dictionary<string, object> {
                    {
                        MeasureType.Zip,
                        latestFamilyKeyInfo.ZipCode
                    }
                };
                TealiumSettings.TrackEvent(EventNameSettingInfo, eventParam);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Extension on a URL string. It appends s_app_id set to the parent serial and transit=app
        /// to the URL's query through UriHelper.CombineQuery, then sends the result under the
        /// "webviewURL" key.
        /// </summary>
        public static async Task MeasureEvent(this string uri, string webviewEventName)
        {
            // Any exception in this block ends in an empty catch. Unlike the other methods,
            // nothing is passed to ICrashlyticsService.
            try
            {
                var familyKeyInfo = await ViewModelLocator.Resolve<IFamilyKeyService>().PopFamilyKeyInfoAsync();
                // Without family info or a parent serial there is nothing to put in s_app_id, so
                // no event is sent.
                if (familyKeyInfo == null || string.IsNullOrEmpty(familyKeyInfo.ParentSerial))
                {
                    return;
                }

                var param = new Dictionary<string, object> { { "webviewURL", UriHelper.CombineQuery(uri, $"s_app_id={familyKeyInfo.ParentSerial}&transit=app") } };
                TealiumSettings.TrackEvent(webviewEventName, param);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends an event with a null parameter dictionary. There is no try block here, so anything
        /// TrackEvent throws reaches the caller.
        /// </summary>
        public static void MeasureEventWithoutParam(string eventName)
        {
            TealiumSettings.TrackEvent(eventName, null);
        }

        /// <summary>
        /// Sends a menu tap with the content id and URL plus the selected child's grade, style and
        /// serial and the parent serial.
        /// </summary>
        public static async Task MeasureMenuEvent(string eventName, int content_id, string content_url)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                // DisplayChildren is used directly as an index. A value outside Children throws,
                // the catch records it, and no event is sent.
                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                // Grade derivation used throughout the class. Authenticated users send the child's
                // ProductLineCode as stored. For unauthenticated users the code is computed from
                // SchoolYear by SchoolYearType.ConvertToProductLineCode and turned into a string.
                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                // The URL is passed through UriHelper.RemoveTransitApp before it is recorded, so
                // the transit marker added for in-app navigation is not part of the measured URL.
                content_url = UriHelper.RemoveTransitApp(content_url);

                // Six keys, with content id and URL first, then child grade, style and serial,
                // then the parent serial as UID.
                TealiumSettings.TrackEvent(eventName, new Dictionary<string, object>
                {
                    {
                        MeasureType.ContentId,
                        content_id
                    },
                    {
                        MeasureType.ContentURL,
                        content_url
                    },
                    {
                        MeasureType.ChildGrade,
                        childGrade
                    },
                    {
                        MeasureType.ChildStyle,
                        child.StyleCode
                    },
                    {
                        MeasureType.ChildId,
                        child.ChildSerial
                    },
                    {
                        MeasureType.UID,
                        familyKeyInfo.ParentSerial
                    }
                });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends the selected child's style, grade and serial together with the family's interests
        /// and the parent serial under the given event name. It carries no content fields.
        /// </summary>
        public static async Task MeasureChild(string eventName)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                // Interest codes are joined with commas, so codes "A" and "B" become "A,B" and an
                // empty list becomes an empty string. A null Interests collection throws and is
                // recorded.
                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());
                TealiumSettings.TrackEvent(eventName, new Dictionary<string, object>
                {
                    {
                        MeasureType.ChildStyle,
                        child.StyleCode
                    },
                    {
                        MeasureType.ChildGrade,
                        childGrade
                    },
                    {
                        MeasureType.Interest,
                        interests
                    },
                    {
                        MeasureType.ChildId,
                        child.ChildSerial
                    },
                    {
                        MeasureType.UID,
                        familyKeyInfo.ParentSerial
                    }
                });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends the fixed event event_home_category_tab with the tapped content's category and the
        /// selected child's profile fields.
        /// </summary>
        public static async Task MeasureInfoTapTab(MeasureContentModel content)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());
                // The event name is a literal here, so callers choose only the content. Only
                // ContentCategory is read from the model.
                TealiumSettings.TrackEvent(
                    "event_home_category_tab",
                    new Dictionary<string, object>
                    {
                        {
                            MeasureType.ContentCategory,
                            content.ContentCategory
                        },
                        {
                            MeasureType.ChildStyle,
                            child.StyleCode
                        },
                        {
                            MeasureType.ChildGrade,
                            childGrade
                        },
                        {
                            MeasureType.Interest,
                            interests
                        },
                        {
                            MeasureType.ChildId,
                            child.ChildSerial
                        },
                        {
                            MeasureType.UID,
                            familyKeyInfo.ParentSerial
                        }
                    });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Same steps as MeasureInfoTapTab, sent under event_home_filter_tab instead.
        /// </summary>
        public static async Task MeasureInfoTapHomeFilterTab(MeasureContentModel content)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());
                // The keys match MeasureInfoTapTab one for one. Only the event name tells the two
                // taps apart.
                TealiumSettings.TrackEvent(
                    "event_home_filter_tab",
                    new Dictionary<string, object>
                    {
                        {
                            MeasureType.ContentCategory,
                            content.ContentCategory
                        },
                        {
                            MeasureType.ChildStyle,
                            child.StyleCode
                        },
                        {
                            MeasureType.ChildGrade,
                            childGrade
                        },
                        {
                            MeasureType.Interest,
                            interests
                        },
                        {
                            MeasureType.ChildId,
                            child.ChildSerial
                        },
                        {
                            MeasureType.UID,
                            familyKeyInfo.ParentSerial
                        }
                    });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Extension on the event name. It sends full content details (id, title, category and URL)
        /// together with the selected child's profile, interests and the parent serial.
        /// </summary>
        public static async Task MeasureWebContentWithChild(this string eventName, MeasureContentModel content)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());
                // Removes the app-id and transit query parts from the content URL. Those are the
                // parameters MeasureEvent appends, so the recorded URL stays the same however the
                // page was opened.
                var convertContentUrl = UriHelper.RemoveAppidAndTransitQuery(content.ContentURL);
                var eventParams = new Dictionary<string, object>
                {
                    {
                        MeasureType.ContentId,
                        content.ContentId
                    },
                    {
                        MeasureType.ContentTitle,
                        content.ContentTitle
                    },
                    {
                        MeasureType.ContentCategory,
                        content.ContentCategory
                    },
                    {
                        MeasureType.ContentURL,
                        convertContentUrl
                    },
                    {
                        MeasureType.ChildStyle,
                        child.StyleCode
                    },
                    {
                        MeasureType.ChildGrade,
                        childGrade
                    },
                    {
                        MeasureType.Interest,
                        interests
                    },
                    {
                        MeasureType.ChildId,
                        child.ChildSerial
                    },
                    {
                        MeasureType.UID,
                        familyKeyInfo.ParentSerial
                    }
                };

                // Tags are added only when the model reports it has some, so the payload has nine
                // keys without tags and ten with them.
                if (content.HasContentTags)
                {
                    eventParams.Add(MeasureType.ContentTags, content.ContentTagsValue);
                }

                TealiumSettings.TrackEvent(
                    eventName,
                    eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends a search's keyword, top-list and result count with the selected child's profile
        /// and interests. It includes no zip and no content fields.
        /// </summary>
        public static async Task MeasureSearchWithChild(string eventName, MeasureContentModel measure)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());

                // Search fields come first, then child style and grade, interests, child serial
                // and UID.
                TealiumSettings.TrackEvent(
                    eventName,
                    new Dictionary<string, object>
                    {
                        {
                            MeasureType.SearchKeyword,
                            measure.SearchKeyword
                        },
                        {
                            MeasureType.SearchToplist,
                            measure.SearchToplist
                        },
                        {
                            MeasureType.SearchCount,
                            measure.SearchCount
                        },
                        {
                            MeasureType.ChildStyle,
                            child.StyleCode
                        },
                        {
                            MeasureType.ChildGrade,
                            childGrade
                        },
                        {
                            MeasureType.Interest,
                            interests
                        },
                        {
                            MeasureType.ChildId,
                            child.ChildSerial
                        },
                        {
                            MeasureType.UID,
                            familyKeyInfo.ParentSerial
                        }
                    });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Like MeasureSearchWithChild, but also sends the family's zip code, which is looked up
        /// with the given session.
        /// </summary>
        public static async Task MeasureSearchCommunityWithChild(string eventName, MeasureContentModel measure, string session)
        {
            try
            {
                var familykeyService = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familykeyService.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familykeyService.Interests.Select(x => x.InterestTypeCode).ToArray());

                // GetZipCode fetches family info again on its own and makes an address request, so
                // this method makes two family-info fetches and one address call per event.
                var zip = await GetZipCode(session);

                // The zip is sent with a null-to-empty guard; GetZipCode itself returns a fallback
                // string when the lookup finds no zip.
                TealiumSettings.TrackEvent(
                    eventName,
                    new Dictionary<string, object>
                    {
                        {
                            MeasureType.SearchKeyword,
                            measure.SearchKeyword
                        },
                        {
                            MeasureType.SearchToplist,
                            measure.SearchToplist
                        },
                        {
                            MeasureType.SearchCount,
                            measure.SearchCount
                        },
                        {
                            MeasureType.ChildStyle,
                            child.StyleCode
                        },
                        {
                            MeasureType.ChildGrade,
                            childGrade
                        },
                        {
                            MeasureType.Interest,
                            interests
                        },
                        {
                            MeasureType.Zip,
                            zip ?? string.Empty
                        },
                        {
                            MeasureType.ChildId,
                            child.ChildSerial
                        },
                        {
                            MeasureType.UID,
                            familykeyService.ParentSerial
                        }
                    });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends a search-result selection with the search fields, selection rank and full content
        /// details, followed by the child's profile, interests and the parent serial.
        /// </summary>
        public static async Task MeasureSearchWebWithChild(string eventName, MeasureContentModel measure)
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familyKeyInfo.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familyKeyInfo.Interests.Select(x => x.InterestTypeCode).ToArray());
                // ContentURL is sent exactly as held by the model. Unlike
                // MeasureWebContentWithChild, no query parameters are removed here.
                var addedEventParams = new Dictionary<string, object>
                {
                    {
                        MeasureType.SearchKeyword,
                        measure.SearchKeyword
                    },
                    {
                        MeasureType.SearchToplist,
                        measure.SearchToplist
                    },
                    {
                        MeasureType.SearchCount,
                        measure.SearchCount
                    },
                    {
                        MeasureType.SelectRank,
                        measure.SelectRank
                    },
                    {
                        MeasureType.ContentId,
                        measure.ContentId
                    },
                    {
                        MeasureType.ContentTitle,
                        measure.ContentTitle
                    },
                    {
                        MeasureType.ContentCategory,
                        measure.ContentCategory
                    },
                    {
                        MeasureType.ContentURL,
                        measure.ContentURL
                    },
                    {
                        MeasureType.ChildStyle,
                        child.StyleCode
                    },
                    {
                        MeasureType.ChildGrade,
                        childGrade
                    },
                    {
                        MeasureType.Interest,
                        interests
                    },
                    {
                        MeasureType.ChildId,
                        child.ChildSerial
                    },
                    {
                        MeasureType.UID,
                        familyKeyInfo.ParentSerial
                    }
                };

                // Tags are appended last and only when present, matching the rule in
                // MeasureWebContentWithChild.
                if (measure.HasContentTags)
                {
                    addedEventParams.Add(MeasureType.ContentTags, measure.ContentTagsValue);
                }

                TealiumSettings.TrackEvent(
                    eventName,
                    addedEventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends the opening of a community item with search fields, item details, the child's
        /// profile, interests and zip. It does not include the child serial.
        /// </summary>
        public static async Task MeasureOpenCommunityWithChild(string eventName, MeasureContentModel measure, string session)
        {
            try
            {
                var familykeyService = await AccountUtil.PopFamilyKeyInfoAsync();

                var child = familykeyService.Children[SettingsService.DisplayChildren];

                string childGrade = child.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    childGrade = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }

                var interests = string.Join(",", familykeyService.Interests.Select(x => x.InterestTypeCode).ToArray());

                var zip = await GetZipCode(session);

                var uid = string.Empty;
                // The item's own UID is kept only when ContentType is neither "03" nor "04". For
                // those two types an empty string is sent.
                if (measure.ContentType != "03" &&
                    measure.ContentType != "04")
                {
                    uid = measure.ContentUID;
                }

                // The category is converted by CommunityUtil.ConvertContentCategory before
                // sending, so the raw category from the model is not recorded.
                var contentCategoryCode = CommunityUtil.ConvertContentCategory(measure.ContentCategory);

                // ContentType is sent without its first character, so "03" becomes "3". A null or
                // empty ContentType throws at Substring and the event is dropped.
                TealiumSettings.TrackEvent(
                    eventName,
                    new Dictionary<string, object>
                    {
                        {
                            MeasureType.SearchKeyword,
                            measure.SearchKeyword
                        },
                        {
                            MeasureType.SearchToplist,
                            measure.SearchToplist
                        },
                        {
                            MeasureType.SearchCount,
                            measure.SearchCount
                        },
                        {
                            MeasureType.SelectRank,
                            measure.SelectRank
                        },
                        {
                            MeasureType.ContentId,
                            measure.ContentId
                        },

                        {
                            MeasureType.ContentTitle,
                            measure.ContentTitle
                        },
                        {
                            MeasureType.ContentDate,
                            measure.ContentDate
                        },
                        {
                            MeasureType.ContentAuther,
                            measure.ContentAuther
                        },
                        {
                            MeasureType.ContentType,
                            measure.ContentType.Substring(1)
                        },
                        {
                            MeasureType.ContentCategory,
                            contentCategoryCode
                        },
                        {
                            MeasureType.ContentLabel,
                            measure.ContentLabel
                        },
                        {
                            MeasureType.ContentURL,
                            measure.ContentURL
                        },
                        {
                            MeasureType.ContentUID,
                            uid
                        },
                        {
                            MeasureType.ChildStyle,
                            child.StyleCode
                        },
                        {
                            MeasureType.ChildGrade,
                            childGrade
                        },
                        {
                            MeasureType.Interest,
                            interests
                        },
                        {
                            MeasureType.Zip,
                            zip ?? string.Empty
                        },
                        {
                            MeasureType.UID,
                            familykeyService.ParentSerial
                        }
                    });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends one key recording which category tab the user switched to.
        /// </summary>
        public static void MeasureSearchSwichTab(string eventName, string category)
        {
            try
            {
                TealiumSettings.TrackEvent(eventName, new Dictionary<string, object> {
                    {
                        MeasureType.SearchEducationInfoTabSwich,
                        category
                    }
                });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends only the comment id from the model; no family info is fetched.
        /// </summary>
        public static void MeasureContentId(string eventName, MeasureContentModel measure)
        {
            try
            {
                TealiumSettings.TrackEvent(eventName, new Dictionary<string, object> {
                    {
                        MeasureType.CommentId,
                        measure.CommentId
                    }
                });
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends per-child grade, status and style values, as chosen by the flags, for every child
        /// in the family, plus optional extra parameters. Building the payload is inside the try,
        /// so bad input is recorded rather than thrown.
        /// </summary>
        public static void SendEventChildInfoStatusToTealium(
            string eventName,
            FamilyKeyInfoResponseDataModel familyKeyInfo,
            bool isSendGrade,
            bool isSendStatus,
            bool isSendStyle,
            bool isSendChildNumber,
            Dictionary<string, object> otherParam = null)
        {
            try
            {
                // CreateParamChildInfoStatus uses Dictionary.Add. An otherParam key equal to a
                // generated one such as child_number throws here, and no event is sent.
                var eventParams = CreateParamChildInfoStatus(
                    familyKeyInfo,
                    isSendGrade,
                    isSendStatus,
                    isSendStyle,
                    isSendChildNumber,
                    otherParam);
                TealiumSettings.TrackEvent(eventName, eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see when it finishes. Every failure
        /// has to be handled by the catch inside.
        /// </summary>
        public static async void SendEventFromPushTealium(
            string eventName,
            string title,
            string contentId,
            string sendDate,
            string contentCategory,
            bool isSendChildId,
            FamilyKeyInfoResponseDataModel familyKey = null,
            IEnumerable<ApproachTagMeasurementModel> contentTags = null,
            bool isSendStyle = false,
            Dictionary<string, object> otherParam = null)
        {
            try
            {
                // A supplied model is used as is, which saves a fetch when the caller already has
                // family info.
                if (familyKey == null)
                {
                    familyKey = await AccountUtil.PopFamilyKeyInfoAsync();
                }

                // Index of the selected child, read once and reused for grade, serial and style
                // below.
                int selectedUser = SettingsService.DisplayChildren;

                var productLineCode = familyKey.Children[selectedUser].ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(familyKey.Children[selectedUser].SchoolYear).ToString();
                }

                // Null content id, title and date become empty strings, but contentCategory is
                // sent as given, even when it is null.
                var eventParams = new Dictionary<string, object>
                {
                    {
                        MeasureType.ContentId,
                        contentId ?? string.Empty
                    },
                    {
                        MeasureType.ContentTitle,
                        title ?? string.Empty
                    },
                    {
                        MeasureType.ContentDate,
                        sendDate ?? string.Empty
                    },
                    {
                        MeasureType.ContentCategory,
                        contentCategory
                    },
                    {
                        MeasureType.Interest,
                        string.Join(",", familyKey.Interests.Select(x => x.InterestTypeCode).ToArray())
                    },
                    {
                        MeasureType.ChildGrade,
                        productLineCode ?? string.Empty
                    },
                    {
                        MeasureType.UID,
                        familyKey.ParentSerial
                    }
                };

                // Only when the flag is set is the child serial added.
                if (isSendChildId)
                {
                    eventParams.Add(MeasureType.ChildId, familyKey.Children[selectedUser].ChildSerial);
                }

                // MeasureContentModel's static helpers decide whether the tag collection counts as
                // present and format it as one value. A null collection is passed to them as it
                // is.
                if (MeasureContentModel.GetHasContentTags(contentTags))
                {
                    eventParams.Add(MeasureType.ContentTags, MeasureContentModel.GetContentTagsValue(contentTags));
                }

                if (isSendStyle)
                {
                    var styleCode = familyKey.Children[selectedUser].StyleCode;
                    eventParams.Add(MeasureType.ChildStyle, styleCode ?? string.Empty);
                }

                // Extra parameters are added last. A key that duplicates one above makes
                // Dictionary.Add throw, and the whole event is dropped.
                if (otherParam != null)
                {
                    foreach (var param in otherParam)
                    {
                        eventParams.Add(param.Key, param.Value);
                    }
                }

                TealiumSettings.TrackEvent(eventName, eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends a device advertising identifier under event get_Advertising_ids.
        /// </summary>
        public static void MeasureEventIDFA(string idfa)
        {
            try
            {
                // An empty or null identifier sends nothing.
                if (string.IsNullOrEmpty(idfa))
                {
                    return;
                }

                // The same identifier is written under both keys.
                var param = new Dictionary<string, object> { { "Advertising_idfa", idfa }, { "Advertising_device_id", idfa } };
                TealiumSettings.TrackEvent("get_Advertising_ids", param);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService.RecordException(ex);
            }
        }

        /// <summary>
        /// Builds the per-child payload for SendEventChildInfoStatusToTealium. Each selected field
        /// gets one numbered key per child, and otherParam entries are added after them. Exceptions
        /// are not caught here, so the caller's try handles them.
        /// </summary>
        private static Dictionary<string, object> CreateParamChildInfoStatus(
            FamilyKeyInfoResponseDataModel familyKeyInfo,
            bool isSendGrade,
            bool isSendStatus,
            bool isSendStyle,
            bool isSendChildNumber,
            Dictionary<string, object> otherParam)
        {
            // Resolves the cache service from the locator on each call instead of using the static
            // AppCacheService field.
            IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
            var eventParams = new Dictionary<string, object>();

            // A null or empty Children list adds no per-child keys and no child_number, even when
            // isSendChildNumber is set.
            if (familyKeyInfo.Children?.Count > 0)
            {
                for (int i = 0; i < familyKeyInfo.Children.Count; i++)
                {
                    var item = familyKeyInfo.Children[i];
                    // Keys are numbered from 1, so index 0 produces child1_grade, child1_status
                    // and child1_style.
                    var num = i + 1;

                    if (isSendGrade)
                    {
                        var keyChildGrade = string.Format(KeyChildGrade, num);
                        // Same grade rule as the single-child methods, applied to each child:
                        // stored ProductLineCode when authenticated, otherwise the code converted
                        // from SchoolYear.
                        if (appCacheService.IsNoAuth)
                        {
                            var productLineCode = SchoolYearType.ConvertToProductLineCode(familyKeyInfo.Children[i]?.SchoolYear).ToString();
                            eventParams.Add(keyChildGrade, productLineCode);
                        }
                        else
                        {
                            eventParams.Add(keyChildGrade, item.ProductLineCode);
                        }
                    }

                    if (isSendStatus)
                    {
                        var memberStatusValue = ValueNomMemberChildStatus;
                        // Compares against the string "3", so a missing RegistrationStatus also
                        // produces the non-member value.
                        if (item.RegistrationStatus == 3.ToString())
                        {
                            memberStatusValue = ValueMemberChildStatus;
                        }

                        var statusKey = string.Format(KeyChildStatus, num);
                        eventParams.Add(statusKey, memberStatusValue);
                    }

                    if (isSendStyle)
                    {
                        var childStyleKey = string.Format(KeyChildStyle, num);
                        eventParams.Add(childStyleKey, item.StyleCode);
                    }
                }

                // Placed after the loop so the count is written once. With two children,
                // child_number = 2.
                if (isSendChildNumber)
                {
                    eventParams.Add(KeyChildNumber, familyKeyInfo.Children.Count);
                }
            }

            // Extra parameters are appended even when there are no children, so a family with an
            // empty list still sends them.
            if (otherParam != null)
            {
                foreach (var param in otherParam)
                {
                    eventParams.Add(param.Key, param.Value);
                }
            }

            return eventParams;
        }

        /// <summary>
        /// async void sender for a member-login content event. The style comes from the childstyle
        /// argument instead of the child record, while grade and serial are read from the selected
        /// child.
        /// </summary>
        public static async void SendEventFromMemberLoginTealium(
            string eventName,
            string contentId,
            string url,
            string title,
            string contentCategory,
            string childstyle,
            FamilyKeyInfoResponseDataModel familyKey = null)
        {
            try
            {
                if (familyKey == null)
                {
                    familyKey = await AccountUtil.PopFamilyKeyInfoAsync();
                }

                int selectedUser = SettingsService.DisplayChildren;

                var productLineCode = familyKey.Children[selectedUser].ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(familyKey.Children[selectedUser].SchoolYear).ToString();
                }

                // Eight keys. The child serial and parent serial are always included, and null id,
                // URL, title, grade and style become empty strings.
                var eventParams = new Dictionary<string, object>
                {
                    {
                        MeasureType.ContentId,
                        contentId ?? string.Empty
                    },
                    {
                        MeasureType.ContentURL,
                        url ?? string.Empty
                    },
                    {
                        MeasureType.ContentTitle,
                        title ?? string.Empty
                    },
                    {
                        MeasureType.ContentCategory,
                        contentCategory
                    },
                    {
                        MeasureType.ChildGrade,
                        productLineCode ?? string.Empty
                    },
                    {
                        MeasureType.ChildStyle,
                        childstyle ?? string.Empty
                    },
                    {
                        MeasureType.ChildId,
                        familyKey.Children[selectedUser].ChildSerial
                    },
                    {
                        MeasureType.UID,
                        familyKey.ParentSerial
                    }
                };

                TealiumSettings.TrackEvent(eventName, eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// async void sender for a community tab item. It looks up the zip inline, normalises uid,
        /// title, category, type and label, then sends the result, with the child serial added only
        /// when requested.
        /// </summary>
        public static async void SendEventFromCommunityTab(
            string eventName,
            string title,
            string contentId,
            string postDate,
            string auther,
            string type,
            string category,
            string label,
            string url,
            string uid,
            string session,
            bool isSendChildId,
            FamilyKeyInfoResponseDataModel familyKey = null)
        {
            try
            {
                if (familyKey == null)
                {
                    familyKey = await AccountUtil.PopFamilyKeyInfoAsync();
                }

                int indexSelectedUser = SettingsService.DisplayChildren;
                var productLineCode = familyKey.Children[indexSelectedUser].ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(familyKey.Children[indexSelectedUser].SchoolYear).ToString();
                }

                var styleCode = familyKey.Children[indexSelectedUser].StyleCode;

                // The lookup repeats GetZipCode's steps but runs only when the family has an
                // AddressCode, and it uses the family info already held instead of fetching it
                // again.
                var addressService = ViewModelLocator.Resolve<IAddressService>();
                string zip = string.Empty;
                if (!string.IsNullOrEmpty(familyKey.AddressCode))
                {
                    var request = new AddressRequestModel { AddressCode = familyKey.AddressCode };
                    var addressModelEnumerable = AppCacheService.IsNoAuth
                        ? await addressService.GetAddressInfoNoAuthAsync(request)
                        : await addressService.GetAddressInfoAsync(request, session);
                    // Only the first returned address is used. Its ZipCode may still be empty,
                    // which the fallback below handles.
                    if (addressModelEnumerable.Count() > 0)
                    {
                        var addressModel = addressModelEnumerable.ElementAt(0);
                        zip = addressModel.ZipCode;
                    }
                }

                // When no address code exists, no address is found, or the zip is empty, this
                // fixed ten-character string is sent instead.
                if (string.IsNullOrEmpty(zip))
                {
                    zip = "0000000000";
                }

                // Same rule as MeasureOpenCommunityWithChild: the item's uid is blanked for types
                // "03" and "04".
                if (type == "03" ||
                    type == "04")
                {
                    uid = string.Empty;
                }

                // Titles over 40 characters are cut to their first 40, so a 55-character title is
                // sent as characters 0–39. A null title throws at Length and the event is not
                // sent.
                if (title.Length > QUESTION_TITLE_LENGTH_FOR_TEALIUM)
                {
                    title = title.Substring(0, QUESTION_TITLE_LENGTH_FOR_TEALIUM);
                }

                // The category argument is replaced by CommunityUtil.ConvertContentCategory's
                // result before it is sent.
                category = CommunityUtil.ConvertContentCategory(category);

                // Type and label are sent without their first character, so "04" becomes "4". A
                // null type or label throws at Substring and the event is dropped.
                var eventParams = new Dictionary<string, object>
                {
                    {
                        MeasureType.ContentId,
                        contentId ?? string.Empty
                    },
                    {
                        MeasureType.ContentTitle,
                        title ?? string.Empty
                    },
                    {
                        MeasureType.ContentDate,
                        postDate ?? string.Empty
                    },
                    {
                        MeasureType.ContentAuther,
                        auther ?? string.Empty
                    },
                    {
                        MeasureType.ContentType,
                        type.Substring(1) ?? string.Empty
                    },
                    {
                        MeasureType.ContentCategory,
                        category
                    },
                    {
                        MeasureType.ContentLabel,
                        label.Substring(1) ?? string.Empty
                    },
                    {
                        MeasureType.ContentURL,
                        url ?? string.Empty
                    },
                    {
                        MeasureType.ContentUID,
                        uid ?? string.Empty
                    },
                    {
                        MeasureType.Interest,
                        string.Join(",", familyKey.Interests.Select(x => x.InterestTypeCode).ToArray())
                    },
                    {
                        MeasureType.Zip,
                        zip ?? string.Empty
                    },
                    {
                        MeasureType.ChildGrade,
                        productLineCode ?? string.Empty
                    },
                    {
                        MeasureType.ChildStyle,
                        styleCode ?? string.Empty
                    },
                    {
                        MeasureType.UID,
                        familyKey.ParentSerial
                    }
                };

                // The child serial is added only when isSendChildId is true; the style and grade
                // above are always sent.
                if (isSendChildId)
                {
                    eventParams.Add(MeasureType.ChildId, familyKey.Children[indexSelectedUser].ChildSerial);
                }

                TealiumSettings.TrackEvent(eventName, eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends a hashtag tap. It asks CreateParamDelivaryInfos for interests, zip, child grade,
        /// child style and UID, then adds the tapped keyword as search_keyword.
        /// </summary>
        public static async Task SendEventTappedHashTag(string eventName, string keyword)
        {
            try
            {
                // IsSendSelectChildId is not set here, so whether the child serial is sent depends
                // on the model's default for that property.
                var addedEventParams = new MeasureContentDeliveryInfoModel
                {
                    IsSendInterests = true,
                    IsSendZip = true,
                    IsSendSelectChildGrade = true,
                    IsSendSelectChildStyle = true,
                    IsSendUID = true,
                    OtherParams = new Dictionary<string, object>
                    {
                        { "search_keyword", keyword },
                    }
                };
                // CreateParamDelivaryInfos catches nothing, so its failures land in the catch
                // below and this event is skipped.
                var eventParams = await CreateParamDelivaryInfos(addedEventParams);
                TealiumSettings.TrackEvent(eventName, eventParams);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex);
            }
        }

        /// <summary>
        /// Builds a payload from the flags on the target model. The keys come in a fixed order:
        /// interests, zip, grade, style, child serial, UID, then OtherParams. Nothing is caught
        /// here, so any exception goes to the caller.
        /// </summary>
        public static async Task<Dictionary<string, object>> CreateParamDelivaryInfos(MeasureContentDeliveryInfoModel target)
        {
            FamilyKeyInfoResponseDataModel familyKey = await AccountUtil.PopFamilyKeyInfoAsync();
            // The selected child is read before any flag is checked, so an out-of-range
            // DisplayChildren throws even when no child field was requested.
            var selectChild = familyKey.Children[SettingsService.DisplayChildren];
            var eventParams = new Dictionary<string, object>();
            if (target.IsSendInterests)
            {
                var interests = string.Join(",", familyKey.Interests.Select(x => x.InterestTypeCode).ToArray());
                eventParams.Add(MeasureType.Interest, interests ?? string.Empty);
            }

            if (target.IsSendZip)
            {
                // Authenticated users get the current session id from
                // AuthService.PopSessionKey(true). Unauthenticated users keep an empty session,
                // and GetZipCode then uses the no-auth address call.
                var session = string.Empty;
                if (!AppCacheService.IsNoAuth)
                {
                    var authService = ViewModelLocator.Resolve<AuthService>();
                    session = authService.PopSessionKey(true)?.Id;
                }

                // With no address code, the fixed fallback zip is added without any address
                // request.
                if (string.IsNullOrEmpty(familyKey.AddressCode))
                {
                    eventParams.Add(MeasureType.Zip, "0000000000");
                }
                else
                {
                    var zip = await GetZipCode(session);
                    eventParams.Add(MeasureType.Zip, zip ?? string.Empty);
                }
            }

            if (target.IsSendSelectChildGrade)
            {
                var productLineCode = selectChild.ProductLineCode;
                if (AppCacheService.IsNoAuth)
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(selectChild.SchoolYear).ToString();
                }

                eventParams.Add(MeasureType.ChildGrade, productLineCode ?? string.Empty);
            }

            if (target.IsSendSelectChildStyle)
            {
                var styleCode = selectChild.StyleCode;
                eventParams.Add(MeasureType.ChildStyle, styleCode ?? string.Empty);
            }

            // ChildSerial is read with a null-conditional and sent as an empty string when
            // missing.
            if (target.IsSendSelectChildId)
            {
                var childSerial = selectChild?.ChildSerial;
                eventParams.Add(MeasureType.ChildId, childSerial ?? string.Empty);
            }

            if (target.IsSendUID)
            {
                eventParams.Add(MeasureType.UID, familyKey.ParentSerial ?? string.Empty);
            }

            // Caller-supplied pairs come last. A key that repeats one added above, for example
            // MeasureType.Zip, makes Add throw.
            if (target.OtherParams != null)
            {
                foreach (var otherParam in target.OtherParams)
                {
                    eventParams.Add(otherParam.Key, otherParam.Value);
                }
            }

            return eventParams;
        }

        /// <summary>
        /// Returns the zip code of the family's first registered address. It falls back to a fixed
        /// ten-character string when none is found, so callers always get a non-empty value on
        /// success.
        /// </summary>
        private static async Task<string> GetZipCode(string session)
        {
            var addressService = ViewModelLocator.Resolve<IAddressService>();
            // Fetches family info itself, independent of any copy the caller already has, to read
            // AddressCode.
            var familykeyService = await AccountUtil.PopFamilyKeyInfoAsync();

            string zip = string.Empty;
            var request = new AddressRequestModel { AddressCode = familykeyService.AddressCode };
            // Unauthenticated users go through the no-auth address call. Otherwise the session is
            // passed to the authenticated call, so a stale or empty session only affects this
            // branch.
            var addressModelEnumerable = AppCacheService.IsNoAuth
                ? await addressService.GetAddressInfoNoAuthAsync(request)
                : await addressService.GetAddressInfoAsync(request, session);
            // Only the first returned address counts. Count() followed by ElementAt(0) enumerates
            // the result twice.
            if (addressModelEnumerable.Count() > 0)
            {
                var addressModel = addressModelEnumerable.ElementAt(0);
                zip = addressModel.ZipCode;
            }

            // An empty result list and an address with an empty ZipCode both give the same
            // fallback value.
            if (string.IsNullOrEmpty(zip))
            {
                zip = "0000000000";
            }

            return zip;
        }
    }
}
