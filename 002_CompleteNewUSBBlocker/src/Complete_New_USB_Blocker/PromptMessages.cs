using System.Diagnostics.CodeAnalysis;

namespace Complete_New_USB_Blocker
{
    /// <summary>
    /// Shared user-facing texts and two state flags; the fields are not readonly, so any code in
    /// the assembly can reassign them.
    /// </summary>
    internal static class PromptMessages
    {
        /// <summary>
        /// Message to be displayed when invalid password field are filled
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_PASSWORD = "Invalid Password";
        /// <summary>
        /// Message to be displayed when password is empty
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string EMPTY_PASSWORD = "Password Field is empty. Authentication failed."; 

        /// <summary>
        /// Message to be displayed when confirm password is empty
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string CONFIRM_PASSWORD_EMPTY_FIELD = "Confirm Password Fields is empty."; 

        /// <summary>
        /// Message to be displayed when two fields password and confirm password does not match
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string PASSWORD_MATCHING_ERROR = "Password and Confirm Password does not match."; 

        /// <summary>
        /// Message to be displayed when wrong email id forma is entered
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string WRONG_EMAIL_FORMAT = "Given Email Id does not satisfy the standard format."; 

        /// <summary>
        /// Message to be displayed when Email id field is empty
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string EMPTY_EMAIL = "Email Id field is empty.";

        /// <summary>
        /// DEMO_PASS_INFO has no initializer and stays null until something assigns it, so readers
        /// must handle null.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string DEMO_PASS_INFO;

        /// <summary>
        /// Shown when the one-time-code field is left empty; the wording matches EMPTY_PASSWORD so
        /// both failures read alike.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string OTP_FIELDEMPTY_ERROR = "OTP field is empty. Authentication failed."; 

        /// <summary>
        /// Flag to inform that this software is in demo mode
        /// </summary>
        internal static bool IsDemoVersion = false;

        /// <summary>
        /// Flag to inform that device has been blocked for first time at system startup
        /// </summary>
        internal static bool BlockedFirstTime = false;

        /// <summary>
        /// Email subject to be sent in the Registration email
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string RegistrationEmailSubject = "Registration Mail for PrinoVex New USB Blocker";

        /// <summary>
        /// Complete email body message to be sent for Registration
        /// </summary>
        internal static string RegistrationEmail = 
            "\r\n" + "\r\n"
            + "Thank you for using PrinoVex USB Blocker. You will be able to use extra Features of updated version once you get registered with us."
            + "\r\n" + "\r\n"
            + "To receive the registration mail, please email at <support@vendor.example> or use our Chat Online format. Please be informed that you will get serial key Within 24 Hours."
            + "\r\n" + "\r\n"
            + "After successful registration, you will be informed by e-mail."
            + "\r\n" + "\r\n"
            + "Regards," + "\r\n" + "\r\n"
            + "Sales Team" + "\r\n"
            + "PrinoVex Group" + "\r\n"
            + "https://www.vendor.example";
    }
}
