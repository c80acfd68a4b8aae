/*
 * Lets the signed-in parent edit their profile fields and account picture. The constructor binds
 * the page to the shared clsGeneral.currentUser.UserInfo and shows any stored image. Tapping the
 * picture offers camera or gallery. Each of those handlers checks device support and permission,
 * shows the chosen photo, and records its file path in PicUrl. Saving validates the fields in a
 * fixed order and normalizes digits, then sends a Parent built from the text boxes through
 * DataService. Only after the server reports success are the shared user info fields updated, and
 * the picture goes as base64 only when a new file path was recorded.
 */
using System;
using Acr.UserDialogs;
using ParentsApp.Models;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.userEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditUserPage : ContentPage
    {
        /// <summary>
        /// Holds the local path of a newly picked or captured photo. It stays empty until a picture
        /// is chosen, and save checks that to decide whether to upload an image.
        /// </summary>
        private string PicUrl = "";
        /// <summary>
        /// One DataService per page instance, used only by save to send the update.
        /// </summary>
        private DataService ds = new DataService();

        public EditUserPage()
        {
            InitializeComponent();
            // Binds to the same shared user info object that a successful save later writes back
            // into, so other pages reading clsGeneral.currentUser see the new values.
            BindingContext = clsGeneral.currentUser.UserInfo;
            if (!string.IsNullOrEmpty(clsGeneral.currentUser.UserInfo.AccountImage))
            {
                // The stored image is only loaded when one exists, so a user without a picture
                // keeps whatever default the XAML sets.
                SelectedImage.Source = Tools.LoadImage(clsGeneral.currentUser.UserInfo.AccountImage);
            }
        }

        /// <summary>
        /// Validation stops at the first failing field: it focuses that box, shows an alert and
        /// returns before any network call. The order of checks is email, first name, second name,
        /// user name, then mobile.
        /// </summary>
        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The email check needs only a non-empty value containing "@", so "a@" passes
                // here.
                if (string.IsNullOrEmpty(TxtEmail.Text))
                {
                    TxtEmail.Focus();
                    await DisplayAlert("الايميل", "يرجي ادخال الايميل الخاص بك", "موافق");
                    return;
                }
                else if (!TxtEmail.Text.Contains("@"))
                {
                    TxtEmail.Focus();
                    await DisplayAlert("الايميل", "يرجي ادخال ايميل صحيح", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtFirstName.Text))
                {
                    TxtFirstName.Focus();
                    await DisplayAlert("الاسم الأول", "يرجي ادخال الأسم الأول", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtSecondName.Text))
                {
                    TxtSecondName.Focus();
                    await DisplayAlert("الأسم الأخير", "يرجي ادخال الأسم الأخير", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtUserName.Text))
                {
                    TxtUserName.Focus();
                    await DisplayAlert("الاسم المستخدم", "يرجي ادخال الأسم المستخدم ", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtMobile.Text))
                {
                    TxtMobile.Focus();
                    await DisplayAlert("رقم الجوال", "يرجي ادخال رقم الجوال ", "موافق");
                    return;
                }
                else
                {
                    // Digit conversion runs only once every check has passed, and it writes back
                    // into the boxes so that the request and the cached user info both use the
                    // converted text. The user name is also trimmed, but the other fields are not.
                    TxtMobile.Text = Tools.ConvertNumbers(TxtMobile.Text);
                    TxtUserName.Text = Tools.ConvertNumbers(TxtUserName.Text).Trim();
                    TxtEmail.Text = Tools.ConvertNumbers(TxtEmail.Text);
                }
                // The loading overlay covers the whole request and is dismissed when the using
                // block exits, including on the early return after success.
                using (UserDialogs.Instance.Loading("يرجي الانتظار .."))
                {
                    // The old email is read before anything changes so that it can be compared
                    // after the save succeeds.
                    string oldmail = clsGeneral.currentUser.UserInfo.Email;
                    Parent Parent = new Parent();
                    // The ID and CountryID are copied from the current user rather than from the
                    // form, so this page cannot change them.
                    Parent.ID = clsGeneral.currentUser.UserInfo.ID;
                    Parent.UserName = TxtUserName.Text;
                    Parent.FirstName = TxtFirstName.Text;
                    Parent.SecondName = TxtSecondName.Text;
                    Parent.Mobile = TxtMobile.Text;
                    Parent.Email = TxtEmail.Text;
                    Parent.CountryID = clsGeneral.currentUser.UserInfo.CountryID;
                    // When no new photo was chosen, AccountImage is left unset on the request.
                    if (!string.IsNullOrWhiteSpace(PicUrl)) { Parent.AccountImage = Tools.FileToBase64String(PicUrl); }
                    Response s = await ds.UpdateParentInfo(Parent);
                    // The shared user info is changed only on success, so a rejected update leaves
                    // the cached profile as it was.
                    if (s.Status == RespondStatus.success)
                    {
                        clsGeneral.currentUser.UserInfo.UserName = TxtUserName.Text;
                        clsGeneral.currentUser.UserInfo.FirstName = TxtFirstName.Text;
                        clsGeneral.currentUser.UserInfo.SecondName = TxtSecondName.Text;
                        clsGeneral.currentUser.UserInfo.Mobile = TxtMobile.Text;
                        clsGeneral.currentUser.UserInfo.Email = TxtEmail.Text;
                        if (oldmail.ToLower().Trim() != TxtEmail.Text.ToLower().Trim())
                        {
                            clsGeneral.currentUser.UserInfo.EmailStatus = false;
                        }
                        if (!string.IsNullOrWhiteSpace(PicUrl))
                        {
                            // Caches the same base64 string that was sent, not the file path.
                            clsGeneral.currentUser.UserInfo.AccountImage = Parent.AccountImage;
                        }
                        await DisplayAlert("تم", "تم الحفظ", "موافق");
                        return;
                    }
                    else if (s.Code == 0)
                    {
                        // Code 0 and any code not matched below both show the generic failure text
                        // with the server message on a new line.
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية" + System.Environment.NewLine + s.Message, "موافق");
                    }
                    else if (s.Code == 103)
                    {
                        // Codes 103 and 99 focus the user name box and code 104 focuses the email
                        // box, so the user lands on the field the alert refers to.
                        TxtUserName.Focus();
                        await DisplayAlert("خطأ", "اسم المستخدم موجود من قبل", "موافق");
                    }
                    else if (s.Code == 104)
                    {
                        TxtEmail.Focus();
                        await DisplayAlert("خطأ", "البريد الالكتروني موجود من قبل", "موافق");
                    }
                    else if (s.Code == 99)
                    {
                        TxtUserName.Focus();
                        await DisplayAlert("خطأ", "اسم المستخدم يجب ان يكون باللغة الانجليزية", "موافق");
                    }
                    else
                    {
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية" + System.Environment.NewLine + s.Message, "موافق");
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception from validation, conversion or the request ends up here as an
                // alert with its message, and the loading overlay has already been disposed by
                // then.
                await DisplayAlert("خطأ", x.Message, "موافق");
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The chosen button text is matched against the same literals passed in. Cancel or
            // dismissing the sheet matches neither, so nothing happens.
            string action = await DisplayActionSheet("تغيير الصورة", "إلغاء", null, "التقاط صورة", "اختيار من معرض الصور");
            if (action == "التقاط صورة")
            {
                // The handlers ignore sender and args, so nulls are passed. They are async void,
                // so this method does not wait for the photo flow to finish.
                BtnCamera_Clicked(null, null);
            }
            if (action == "اختيار من معرض الصور")
            {
                BtnAttachment_Clicked(null, null);
            }
        }

        private async void BtnAttachment_Clicked(object sender, EventArgs e)
        {
            try
            {
                await CrossMedia.Current.Initialize();
                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert("الصور غير مدعومة", "لم يتم تفعيل صلاحية الوصول للصور", "موافق");
                    return;
                }
                // The check and the request use the generic StoragePermission while the rationale
                // query uses the Permission.Storage enum. Both refer to storage access.
                PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage))
                    {
                        await DisplayAlert("صلاحية التخزين", "يحتاج التطبيق صلاحية التخزين للوصول للصور", "موافق");
                    }
                    // The status is replaced by the result of the request. A result other than
                    // Granted or Unknown, such as Denied, falls through with no message.
                    status = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
                }
                if (status == PermissionStatus.Granted)
                {
                    // Medium size asks the plugin to shrink the picked photo, which keeps the
                    // base64 sent on save smaller. A null result means the user cancelled and
                    // leaves the image unchanged.
                    var ss = await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                    {
                        PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium
                    });
                    if (ss != null)
                    {
                        // FromStream stores a factory that runs when the image control loads the
                        // source. PicUrl is therefore assigned at that point, and the media file
                        // is disposed after its stream has been taken.
                        SelectedImage.Source = ImageSource.FromStream(() =>
                        {
                            PicUrl = ss.Path;
                            var stream = ss.GetStream();
                            ss.Dispose();
                            return stream;
                        });
                    }
                }
                else if (status == PermissionStatus.Unknown)
                {
                    await DisplayAlert("صلاحية الصور", "يرجي السماح بصلاحية الوصول للصور", "موافق");
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطا", ex.Message, "موافق");
            }
        }

        private async void BtnCamera_Clicked(object sender, EventArgs e)
        {
            try
            {
                await CrossMedia.Current.Initialize();
                // Both checks must pass: the device must have a camera and the plugin must support
                // capture, otherwise an alert is shown and the method returns.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await DisplayAlert("غير مدعوم", "صلاحية الوصول للكاميرا غير مفعلة", "موافق");
                    return;
                }
                PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                    {
                        await DisplayAlert("الكاميرا", "يحتاج التطبيق السماح لصلاحية الوصول للكاميرا لتتمكن من التقاط الصور", "موافق");
                    }
                    status = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
                }

                if (status == PermissionStatus.Granted)
                {
                    // Each capture gets a new GUID name and is also saved to the album. Cropping
                    // is allowed where the platform supports it.
                    var ss = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                    {
                        SaveToAlbum = true,
                        Directory = "Norlalix",
                        Name = Guid.NewGuid().ToString(),
                        AllowCropping = true
                    });
                    if (ss != null)
                    {
                        // This uses the same deferred pattern as the gallery path, so the captured
                        // file's path becomes PicUrl when the preview loads.
                        SelectedImage.Source = ImageSource.FromStream(() =>
                        {
                            PicUrl = ss.Path;
                            var stream = ss.GetStream();
                            ss.Dispose();
                            return stream;
                        });
                    }
                }
                else if (status == PermissionStatus.Unknown)
                {
                    await DisplayAlert("الكاميرا", "لم يتم السماح لصلاحيات الوصول للكاميرا يرجي تفعيل الصلاحية وإعادة المحاولة", "موافق");
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }
    }
}
