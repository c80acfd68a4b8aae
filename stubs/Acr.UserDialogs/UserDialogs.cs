// Stand-in for the Acr.UserDialogs package (not served here): only the loading dialog that the
// school app's pages call. There is no native dialog to show here: the dialog closes when it is
// disposed.
using System;

namespace Acr.UserDialogs
{
    public interface IProgressDialog : IDisposable
    {
    }

    public interface IUserDialogs
    {
        IProgressDialog Loading(string text = null, Action onCancel = null, string cancelText = null, bool show = true);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogsImplementation();
    }

    public class UserDialogsImplementation : IUserDialogs
    {
        public IProgressDialog Loading(string text = null, Action onCancel = null, string cancelText = null, bool show = true)
        {
            return new ProgressDialog();
        }

        class ProgressDialog : IProgressDialog
        {
            public void Dispose()
            {
            }
        }
    }
}
