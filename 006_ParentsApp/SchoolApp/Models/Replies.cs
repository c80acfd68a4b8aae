namespace ParentsApp.Models
{
    /// <summary>
    /// A reply to a school message, sent by AddReply. No caller sets a field.
    /// </summary>
    public class Replies
    {
    }
}
