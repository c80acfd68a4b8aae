using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Messenger Definition for Notifying News Delivery Details Favorite Registration Status
    /// </summary>
    /// <remarks>
    /// ContentId, IsMyfavorite
    /// </remarks>
    public class UpdateContentFavoriteStateMessage : ValueChangedMessage<(string ContentId, bool IsMyfavorite)>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args"></param>
        public UpdateContentFavoriteStateMessage(
            (string ContentId, bool IsMyfavorite) args)
            : base(args)
        {
        }
    }
}
