using CommunityToolkit.Mvvm.Messaging.Messages;

namespace ParentsApp.Models.Messenger
{
    /// <summary>
    /// Model for the messenger that communicates the tab switching process that occurs immediately before each page transition (PagesComponentHandler and App) in the form of a messenger.
    /// </summary>
    /// <remarks>
    /// Value: Index of tab to be switched
    /// </remarks>
    public class ChangeTabMessage : ValueChangedMessage<int>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">Value: Index of the tab to be switched</param>
        public ChangeTabMessage(int args) : base(args)
        {
        }
    }
}
