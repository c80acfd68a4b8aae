namespace ParentsApp
{
    /// <summary>
    /// Set from ServiceURL in the setup file once it is read; every API path is appended to it.
    /// </summary>
    public static class ApiServiceConstants
    {
        public static string BASE_API_ADDRESS = "";
    }
}
