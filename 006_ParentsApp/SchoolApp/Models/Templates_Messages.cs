namespace ParentsApp.Models
{
    /// <summary>
    /// A saved message template, sent by AddTemplateRequestModel. No caller sets a field.
    /// </summary>
    public class Templates_Messages
    {
    }
}
