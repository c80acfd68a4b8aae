namespace ParentsApp.Models
{
    /// <summary>
    /// The kind of an attached file, taken from its extension by Tools.GetFileType.
    /// </summary>
    public enum FileDataType
    {
        unknown,
        image,
        pdf
    }
}
