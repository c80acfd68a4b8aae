using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Model for the Messenger that communicates the URL link from the news detail screen / article detail screen to the campaign event detail screen in the form of a Messenger
    /// </summary>
    /// <remarks>
    /// URL link (campaign event link type)
    /// </remarks>
    public class OpenCampaignEventDetailMessage : ValueChangedMessage<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">URL link (campaign event link type)</param>
        public OpenCampaignEventDetailMessage(string args) : base(args)
        {
        }
    }
}
