/*
 * Defines an abstract .NET binding registered against the Java class
 * com/appsflyer/AFInAppEventType, holding string constants that name in-app event types, such as
 * "af_purchase" for Purchase. The class and each constant are marked Obsolete and point callers to
 * the matching member on IAFInAppEventType. The values are C# const fields, so each caller's
 * assembly gets the literal at compile time, and reading one makes no JNI call and needs no Java
 * object. DoNotGenerateAcw=true stops the build from generating a Java callable wrapper for this
 * type. The values are not built from the names: SpentCredit maps to "af_spent_credits".
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']"
	[Register ("com/appsflyer/AFInAppEventType", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'Com.Appsflyer.IAFInAppEventType' type. This class will be removed in a future release.")]
	public abstract class AFInAppEventType : Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='ACHIEVEMENT_UNLOCKED']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AchievementUnlocked'. This class will be removed in a future release.")]
		[Register ("ACHIEVEMENT_UNLOCKED")]
		public const string AchievementUnlocked = "af_achievement_unlocked";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='ADD_PAYMENT_INFO']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AddPaymentInfo'. This class will be removed in a future release.")]
		[Register ("ADD_PAYMENT_INFO")]
		public const string AddPaymentInfo = "af_add_payment_info";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='ADD_TO_CART']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AddToCart'. This class will be removed in a future release.")]
		[Register ("ADD_TO_CART")]
		public const string AddToCart = "af_add_to_cart";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='ADD_TO_WISH_LIST']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AddToWishList'. This class will be removed in a future release.")]
		[Register ("ADD_TO_WISH_LIST")]
		public const string AddToWishList = "af_add_to_wishlist";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='AD_CLICK']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AdClick'. This class will be removed in a future release.")]
		[Register ("AD_CLICK")]
		public const string AdClick = "af_ad_click";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='AD_VIEW']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.AdView'. This class will be removed in a future release.")]
		[Register ("AD_VIEW")]
		public const string AdView = "af_ad_view";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='COMPLETE_REGISTRATION']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.CompleteRegistration'. This class will be removed in a future release.")]
		[Register ("COMPLETE_REGISTRATION")]
		public const string CompleteRegistration = "af_complete_registration";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='CONTENT_VIEW']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.ContentView'. This class will be removed in a future release.")]
		[Register ("CONTENT_VIEW")]
		public const string ContentView = "af_content_view";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='CUSTOMER_SEGMENT']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.CustomerSegment'. This class will be removed in a future release.")]
		[Register ("CUSTOMER_SEGMENT")]
		public const string CustomerSegment = "af_customer_segment";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='INITIATED_CHECKOUT']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.InitiatedCheckout'. This class will be removed in a future release.")]
		[Register ("INITIATED_CHECKOUT")]
		public const string InitiatedCheckout = "af_initiated_checkout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='INVITE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Invite'. This class will be removed in a future release.")]
		[Register ("INVITE")]
		public const string Invite = "af_invite";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='LEVEL_ACHIEVED']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.LevelAchieved'. This class will be removed in a future release.")]
		[Register ("LEVEL_ACHIEVED")]
		public const string LevelAchieved = "af_level_achieved";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='LIST_VIEW']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.ListView'. This class will be removed in a future release.")]
		[Register ("LIST_VIEW")]
		public const string ListView = "af_list_view";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='LOCATION_CHANGED']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.LocationChanged'. This class will be removed in a future release.")]
		[Register ("LOCATION_CHANGED")]
		public const string LocationChanged = "af_location_changed";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='LOCATION_COORDINATES']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.LocationCoordinates'. This class will be removed in a future release.")]
		[Register ("LOCATION_COORDINATES")]
		public const string LocationCoordinates = "af_location_coordinates";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='LOGIN']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Login'. This class will be removed in a future release.")]
		[Register ("LOGIN")]
		public const string Login = "af_login";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='OPENED_FROM_PUSH_NOTIFICATION']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.OpenedFromPushNotification'. This class will be removed in a future release.")]
		[Register ("OPENED_FROM_PUSH_NOTIFICATION")]
		public const string OpenedFromPushNotification = "af_opened_from_push_notification";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='ORDER_ID']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.OrderId'. This class will be removed in a future release.")]
		[Register ("ORDER_ID")]
		public const string OrderId = "af_order_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='PURCHASE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Purchase'. This class will be removed in a future release.")]
		[Register ("PURCHASE")]
		public const string Purchase = "af_purchase";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='RATE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Rate'. This class will be removed in a future release.")]
		[Register ("RATE")]
		public const string Rate = "af_rate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='RE_ENGAGE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.ReEngage'. This class will be removed in a future release.")]
		[Register ("RE_ENGAGE")]
		public const string ReEngage = "af_re_engage";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='SEARCH']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Search'. This class will be removed in a future release.")]
		[Register ("SEARCH")]
		public const string Search = "af_search";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='SHARE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Share'. This class will be removed in a future release.")]
		[Register ("SHARE")]
		public const string Share = "af_share";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='SPENT_CREDIT']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.SpentCredit'. This class will be removed in a future release.")]
		[Register ("SPENT_CREDIT")]
		public const string SpentCredit = "af_spent_credits";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='START_TRIAL']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.StartTrial'. This class will be removed in a future release.")]
		[Register ("START_TRIAL")]
		public const string StartTrial = "af_start_trial";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='SUBSCRIBE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Subscribe'. This class will be removed in a future release.")]
		[Register ("SUBSCRIBE")]
		public const string Subscribe = "af_subscribe";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='TRAVEL_BOOKING']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.TravelBooking'. This class will be removed in a future release.")]
		[Register ("TRAVEL_BOOKING")]
		public const string TravelBooking = "af_travel_booking";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='TUTORIAL_COMPLETION']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.TutorialCompletion'. This class will be removed in a future release.")]
		[Register ("TUTORIAL_COMPLETION")]
		public const string TutorialCompletion = "af_tutorial_completion";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AFInAppEventType']/field[@name='UPDATE']"
		[Obsolete ("Use 'Com.Appsflyer.IAFInAppEventType.Update'. This class will be removed in a future release.")]
		[Register ("UPDATE")]
		public const string Update = "af_update";

		/// <summary>
		/// This is the only constructor the class declares, and it is internal. Together with the
		/// abstract modifier, this means code outside this assembly can neither create nor subclass
		/// the type, so it serves only as a holder for the constants above. The constructor takes
		/// no Java handle and calls the parameterless Java.Lang.Object base constructor implicitly.
		/// </summary>
		internal AFInAppEventType ()
		{
		}
	}
}
