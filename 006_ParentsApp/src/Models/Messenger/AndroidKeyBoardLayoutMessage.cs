using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Messenger for Android keyboard LayoutChangeListener
    /// </summary>
    /// <remarks>
    /// Value: True if the keyboard is displayed, False if the keyboard is hidden
    /// </remarks>
    public class AndroidKeyBoardLayoutMessage : ValueChangedMessage<bool>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">Value: True if the keyboard is displayed, False if the keyboard is hidden</param>
        public AndroidKeyBoardLayoutMessage(bool args) : base(args)
        {
        }
    }
}
