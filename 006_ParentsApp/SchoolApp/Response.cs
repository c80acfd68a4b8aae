namespace ParentsApp
{
    /// <summary>
    /// The body of every API reply. ObjectData holds the payload as parsed JSON, which callers turn
    /// back into text and parse into their own type.
    /// </summary>
    public class Response
    {
        public RespondStatus Status { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public object ObjectData { get; set; }
    }

    /// <summary>
    /// The default is not success, so a Response made on the client for an error never reads as
    /// success.
    /// </summary>
    public enum RespondStatus
    {
        error,
        success
    }
}
