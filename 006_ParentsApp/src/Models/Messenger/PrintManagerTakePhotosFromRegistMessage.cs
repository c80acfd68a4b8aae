using CommunityToolkit.Mvvm.Messaging.Messages;
using ParentsApp.Models.Print;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Messenger definition that notifies that the activity has returned and the album selection screen is displayed
    /// </summary>
    /// <remarks>
    /// Value: Album selection size information
    /// </remarks>
    public class PrintManagerTakePhotosFromRegistMessage : ValueChangedMessage<PrintCameraResponse>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">Value: Album selection information</param>
        public PrintManagerTakePhotosFromRegistMessage(PrintCameraResponse args) : base(args)
        {
        }
    }
}
