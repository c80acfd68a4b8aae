/*
 * Opens the phone dialer with a given URI; the user still has to place the call.
 */
using System;
using Android.Content;
using Android.Net;

namespace ParentsApp.Droid.Services.PhoneCall
{
    /// <summary>
    /// 端末処理を提供
    /// </summary>
    public class PhoneCallService : ParentsApp.Services.PhoneCall.IPhoneCallService
    {
        /// <summary>
        /// 電話発信
        /// </summary>
        /// <param name="phonenumber">発信先の電話番号</param>
        public void PhoneCall(string phonenumber)
        {
            // The argument is parsed as given, so it must already carry the tel: scheme for the
            // dialer to show a number.
            var uri = Android.Net.Uri.Parse(phonenumber);
            var intent = new Intent(Intent.ActionDial, uri);
            // NewTask is needed because the activity is started from the application context
            // rather than from an activity.
            intent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
