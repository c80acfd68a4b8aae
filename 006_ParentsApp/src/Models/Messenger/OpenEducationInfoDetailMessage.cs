using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Model for the Messenger that communicates the URL link from the news detail screen / article detail screen to the education information detail screen in the form of a Messenger
    /// </summary>
    /// <remarks>
    /// URL link (education information link type)
    /// </remarks>
    public class OpenEducationInfoDetailMessage : ValueChangedMessage<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">URL link (education information link type)</param>
        public OpenEducationInfoDetailMessage(string args) : base(args)
        {
        }
    }
}
