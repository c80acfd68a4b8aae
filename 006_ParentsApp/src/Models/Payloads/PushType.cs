/*
 * Push payload kinds, numbered Text = 1 and Image = 2.
 */
namespace ParentsApp.Models.Payloads
{
    public enum PushType {
        Text = 1,
        Image = 2
    }
}
