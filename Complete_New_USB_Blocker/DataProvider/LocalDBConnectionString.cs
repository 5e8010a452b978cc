namespace DataProvider
{
    /// <summary>
    /// The local database: the file LicenseKeys.cs in the working folder.
    /// </summary>
    public static class LocalDBConnectionString
    {
        public const string DBConnectionString = "Data Source=LicenseKeys.cs";
    }
}
