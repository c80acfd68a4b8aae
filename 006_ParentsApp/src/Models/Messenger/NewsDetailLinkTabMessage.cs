using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Model for the Messenger that communicates the URL link to the M list recipient browser (in-app splash browser) from the news detail screen / article detail screen to each tab page via a Messenger.
    /// </summary>
    /// <remarks>
    /// URL link (standard link type)
    /// </remarks>
    public class NewsDetailLinkTabMessage : ValueChangedMessage<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">URL link (standard link type)</param>
        public NewsDetailLinkTabMessage(string args) : base(args)
        {
        }
    }
}
