/*
 * Keeps two shared static strings: an application directory path fragment and a product name.
 */
namespace Complete_New_USB_Blocker.Helper
{
    class UserInput
    {
        #region Local Class Variables
        internal static string AppDirname = "\\PrinoVex\\USB_Blocker";
        internal static string m_StrProductName = "USB Blocker";
        #endregion
    }
}
