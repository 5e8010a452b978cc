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

        /// <summary>
        /// Placeholder of the e-mail box, cleared when the box is entered
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string HINT = "abc@domain.com";

        /// <summary>
        /// Message to be displayed when the e-mail fails the e-mail rule
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_FORMAT = WRONG_EMAIL_FORMAT;

        /// <summary>
        /// Message to be displayed when the OTP field is empty
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string ENTER_OTP = OTP_FIELDEMPTY_ERROR;

        /// <summary>
        /// Message to be displayed when a wrong OTP is entered
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_OTP = "Invalid OTP. Please try again.";

        /// <summary>
        /// Message to be displayed at the third wrong OTP
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_OTP_MSG = "Wrong OTP entered three times. Please send a new OTP.";

        /// <summary>
        /// Message to be displayed when the OTP is right
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string OTP_VALIDATED = "OTP validated successfully.";

        /// <summary>
        /// Message to be displayed when the OTP mail is sent
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string VALIDATION_SENT = "A validation code has been sent to your email.";

        /// <summary>
        /// Message to be displayed when the OTP mail could not be sent
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string OTP_SENT_ERROR = "The validation code could not be sent. Please try again.";

        /// <summary>
        /// First line of the OTP mail
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string VALIDATION_CODE = "Your validation code is:";

        /// <summary>
        /// Product name that signs the mails and is their subject
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string PRODUCT_NAME_EMAIL = "PrinoVex USB Blocker";

        /// <summary>
        /// Message to be displayed when no network is available
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INTERNET_ERROR = "No internet connection. Please connect and try again.";

        /// <summary>
        /// Password rule: at least 8 characters and one capital letter
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string PASSWORD_REGEX = @"^(?=.*[A-Z]).{8,}$";

        /// <summary>
        /// Tooltip of the password rule
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string TOOLTIPMSG = "Password must have at least 8 characters and one capital letter.";

        /// <summary>
        /// Message to be displayed when the registration is done
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string REGISTRATION_SUCESS = "Registration completed successfully.";

        /// <summary>
        /// Text of the registration tab once registered
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string AFTER_REGISTRATION_FORM_TEXT = "Forgot Password";

        /// <summary>
        /// Title of the alerts
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string TITLE_NAME = "Complete_NEW_USB_BLocker";

        /// <summary>
        /// Text before the masked registered e-mail
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string YOUR_EMAIL = "Your Email Id is : ";

        /// <summary>
        /// Message to be displayed when the forgotten-password e-mail is empty
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_EMAIL = "Please enter your registered Email Id.";

        /// <summary>
        /// Message to be displayed when the e-mail is not the registered one
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string NOT_MATCHING = "Given Email Id does not match the registered Email Id.";

        /// <summary>
        /// Message to be displayed when the password mail is sent
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string SENT_EMAIL = "Your password has been sent to your registered Email Id.";

        /// <summary>
        /// First line of the password mail
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string USBPASSWORD = "Your USB Blocker password:";

        /// <summary>
        /// Text before the password in the password mail
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string DEFAULT_PASS = "Password : ";

        /// <summary>
        /// Line break of the mails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string NEWLINE = "\r\n";

        /// <summary>
        /// Message to be displayed when Allow Specific USB is ticked with an empty list
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string ALLOW_BLOCK_CLICK = "Please add the USB id for Allowing";

        /// <summary>
        /// Message to be displayed when the system date is wrong or the trial is over
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string INVALID_DATE = "The system date is wrong or the trial period is over.";

        /// <summary>
        /// Message to be displayed when the trial was already used on this system
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string ALREADY_USED_TRIAL = "The trial version has already been used on this system.";

        /// <summary>
        /// Message to be displayed when the trial period is over
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string TRIAL_MODE_OVER = "Your trial period is over.";

        /// <summary>
        /// Message to be displayed when a trial blocks, before the days left
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string BLOCK_SUCESS = "USB(s) blocked successfully. Days left in your trial: ";

        /// <summary>
        /// Message to be displayed when a trial blocks, after the days left
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string BLOCK_SUCESS_DEMO = ".";

        /// <summary>
        /// Message to be displayed when the full product blocks
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string BLOCK_SUCESS_FULL = "USB(s) blocked successfully";

        /// <summary>
        /// Message to be displayed when blocking fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string BLOCK_FAILED = "USB(s) could not be blocked. Please try again.";

        /// <summary>
        /// The database file in the working folder
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string DATABASE_FILE = "LicenseKeys.cs";

        /// <summary>
        /// Tenant of the mail service sign-in
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string TENANT_ID = Helper.EmailConfigurationHelper.GetTenantID();

        /// <summary>
        /// Client of the mail service sign-in
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string CLIENT_ID = Helper.EmailConfigurationHelper.GetClientID();

        /// <summary>
        /// Secret of the mail service sign-in
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string CLIENT_SECRET = Helper.EmailConfigurationHelper.GetClientSecret();

        /// <summary>
        /// Log text when an OTP is generated
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string OTP_GENERATFION = "Generating OTP";

        /// <summary>
        /// Log text when the OTP could not be generated
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string RANDOM_OTP = "Error generating the OTP: ";

        /// <summary>
        /// Log text when the OTP check fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string OTP_VALIDATION = "Error validating the OTP: ";

        /// <summary>
        /// Log text when the OTP mail fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string SENT_EMAIL_ERROR = "Error sending the OTP email: ";

        /// <summary>
        /// Log text when the password mail fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string EMAIL_ERROR = "Error sending the password email: ";

        /// <summary>
        /// Log text when the forgotten-password step fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string PASSWORD_ERROR = "Error in forgotten password: ";

        /// <summary>
        /// Log text when encryption fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string ENCRYPTION = "Encryption failed: ";

        /// <summary>
        /// Log text when decryption fails
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string DECRYPTION = "Decryption failed: ";

        /// <summary>
        /// Log text when the registered e-mail can't be read
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string CHECK_EMAIL = "Error reading the registered Email Id: ";

        /// <summary>
        /// Log text when the stored password can't be read
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This variable is read only access")]
        internal static string CHECK_PWD_DB = "Error reading the stored password: ";

        /// <summary>
        /// The ten digits of a one-time code
        /// </summary>
        internal static string A_NUM = "0";
        internal static string B_NUM = "1";
        internal static string C_NUM = "2";
        internal static string D_NUM = "3";
        internal static string E_NUM = "4";
        internal static string F_NUM = "5";
        internal static string G_NUM = "6";
        internal static string H_NUM = "7";
        internal static string I_NUM = "8";
        internal static string J_NUM = "9";

        /// <summary>
        /// Licence types for the validation prompt, and the database's connection and password query
        /// </summary>
        internal static class Constants
        {
            internal static string Demo_Validation = SysStartUpHelper.LicenseTypeInfo.DemoVersion;
            internal static string Full_Validation = SysStartUpHelper.LicenseTypeInfo.FullProduct;
            internal static string connectionString = DataProvider.LocalDBConnectionString.DBConnectionString;
            internal static string searchPass = "SELECT User_Email, User_Password FROM User";
        }
    }
}
