/*
 * Supplies fixed mail settings through static getters: three credential strings and a prefilled
 * message. GetEmailMessage builds a new EmailMessage on each call. It sets the sender, copy list,
 * body and subject, and leaves ToAddress unset for the caller to fill.
 */
namespace Complete_New_USB_Blocker.Helper
{
    public static class EmailConfigurationHelper
    {
        /// <summary>
        /// Each getter returns a constant, so nothing is read from configuration at run time.
        /// </summary>
        public static string GetTenantID()
        {
            return "mail-tenant-id";
        }
        public static string GetClientID()
        {
            return "mail-client-id";
        }
        public static string GetClientSecret()
        {
            return "mail-client-secret";
        }
        public static EmailMessage GetEmailMessage()
        {
            EmailMessage message = new EmailMessage();
            message.FromAddress = "support@galvarel.com";
            message.CcAddresses = new string[] { "support+cc1@galvarel.com", "support+cc2@galvarel.com" };
            

            // The body is one literal joined from two parts, with CRLF line breaks.
            message.Message = "###Insert your application email message in this form###\r\n\r\nRegards,\r\n#if COMMERCIAL ThisProductName = PrinoVex USB Blocker-Professional; #else ThisProductName = PrinoVex USB Blocker; #endif ##\r\n"+ "Help Desk Support Team\r\nWww.galvarel.com\r\n\r\nFollow us on:\r\n                 \r\n\r\nFollow us on: ";
            message.Subject = "###TODO: Add a subject to your email message.###";
            return message;
        }

        /// <summary>
        /// Plain mutable property bag with no validation, so any property may be null. ToAddress
        /// stays null unless the caller sets it.
        /// </summary>
        public class EmailMessage
        {
            public string FromAddress
            {
                get;
                set;
            }
            public string ToAddress
            {
                get;
                set;
            }
            public string[] CcAddresses
            {
                get;
                set;
            }
            public string Message
            {
                get;
                set;
            }
            public string Subject
            {
                get;
                set;
            }
        }
    }
}
