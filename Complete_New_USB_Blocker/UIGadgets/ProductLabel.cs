/*
 * Holds product texts, an e-mail pattern and the database query; CONNECTION_STRING reuses
 * LocalDBConnectionString, so both name one database file.
 */
using DataProvider;

namespace UIGadgets
{
    /// <summary>
    /// Product texts, the e-mail rule and the database's connection and query.
    /// </summary>
    public static class ProductLabel
    {
        public const string PRODUCT_NAME = "Complete! New USB Blocker";
        public const string FONT_TYPE = "Microsoft Sans Serif";
        /// <summary>
        /// After the '@' come labels of letters, digits or hyphens joined by dots, ending in a dot
        /// and two or more letters, so a host without a dot fails.
        /// </summary>
        public const string EMAIL_VALIDATOR = @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$";
        public const string EMAIL_REGISTRATION_FOR_REGISTRATION = "registration@vendor.example";
        public const string CONNECTION_STRING = LocalDBConnectionString.DBConnectionString;
        public const string QUERY_EMAIL_AND_PASSWORD = "SELECT User_Email, User_Password FROM User";
    }
}
