/*
 * Runs the form's email registration check and password recovery, and holds the string encryption
 * used for stored credentials. Sending a code generates six random picks from a ten-entry list
 * through OTPFunction, GenerateRandomOTP and NextRandomIndex. It stores the result in the shared
 * sOTP field and mails it through SendEmail, which posts via Microsoft Graph using client-secret
 * app credentials. btnValidate_Click compares the typed code with sOTP, counts misses in RetryOTP,
 * and on success reveals the password fields. Recovery reads the stored email and password from
 * SQLite, decrypts both with AES_Decrypt keyed by DefaultPass, and mails the password to the
 * registered address.
 */
using log4net;
using Microsoft.Data.Sqlite;
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Azure.Identity;
using Microsoft.Graph;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using UIGadgets;


namespace Complete_New_USB_Blocker
{
    public partial class USBBlocker : Form
    {
        /// <summary>
        /// Sends one HTML message as the mailbox named by fromAddress, using the Graph sendMail
        /// action with saveToSentItems set to true. Wait blocks the calling thread until the post
        /// finishes. Any failure, including a token or permission error, is logged and reported as
        /// false rather than rethrown.
        /// </summary>
        public bool SendEmail(string fromAddress, string toAddress, string message, string subject, string tenantID, string clientID, string clientSecret)
        {
            try
            {
                // Authenticate using Azure.Identity
                var clientSecretCredential = new ClientSecretCredential(
                    tenantID,
                    clientID,
                    clientSecret,
                    new TokenCredentialOptions
                    {
                        AuthorityHost = AzureAuthorityHosts.AzurePublicCloud
                    });
                // Create a GraphServiceClient instance
                var graphServiceClient = new GraphServiceClient(clientSecretCredential);

                string[] toAddresses = toAddress.Split(',');
                List<Recipient> toRecipients = new List<Microsoft.Graph.Recipient>();
                for (int i = 0; i < toAddresses.Length; i++)
                {
                    var recipient = new Recipient();
                    var emailAddress = new EmailAddress();
                    emailAddress.Address = toAddresses[i];
                    recipient.EmailAddress = emailAddress;
                    toRecipients.Add(recipient);
                }
                // Compose the email
                var mailMessage = new Microsoft.Graph.Message
                {
                    Subject = subject,
                    Body = new ItemBody { ContentType = BodyType.Html, Content = message },
                    ToRecipients = toRecipients,
                };
                // Send the email       
                graphServiceClient
                    .Users[fromAddress]
                    .SendMail(mailMessage, true)
                    .Request()
                    .PostAsync()
                    .Wait();
                // True only means the Graph request completed without throwing.
                return true;

            }
            catch (Exception ex)
            {
                // Wait wraps failures in an AggregateException, and logging the whole exception
                // keeps the inner Graph error in the log.
                m_objLogFile.Error("Email sending failed: " + ex);
                return false;
            }

        }
        /// <summary>
        /// Same send path as SendEmail, but also fills CcRecipients with one recipient per
        /// ccAddresses entry. An empty array sends with no CC. A null array throws in the loop,
        /// which the catch turns into a false return.
        /// </summary>
        public bool SendEmailAfterRegistration(string fromAddress, string toAddress, string[] ccAddresses, string message, string subject, string tenantID, string clientID, string clientSecret)
        {
            try
            {
                var clientSecretCredential = new ClientSecretCredential(
                    tenantID,
                    clientID,
                    clientSecret,
                    new TokenCredentialOptions
                    {
                        AuthorityHost = AzureAuthorityHosts.AzurePublicCloud
                    });
                // Create a GraphServiceClient instance
                var graphServiceClient = new GraphServiceClient(clientSecretCredential);


                // To addresses are split on commas exactly as in SendEmail, with no trimming.
                string[] toAddresses = toAddress.Split(',');
                List<Recipient> toRecipients = new List<Microsoft.Graph.Recipient>();
                foreach (string toAddressStr in toAddresses)
                {
                    var recipient = new Recipient
                    {
                        EmailAddress = new EmailAddress { Address = toAddressStr }
                    };
                    toRecipients.Add(recipient);
                }

                // Add CC recipients
                List<Recipient> ccRecipients = new List<Recipient>();
                foreach (string ccAddress in ccAddresses)
                {
                    var ccRecipient = new Recipient
                    {
                        EmailAddress = new EmailAddress { Address = ccAddress }
                    };
                    ccRecipients.Add(ccRecipient);
                }


                // Compose the email
                var mailMessage = new Microsoft.Graph.Message
                {
                    Subject = subject,
                    Body = new ItemBody { ContentType = BodyType.Html, Content = message },
                    ToRecipients = toRecipients,
                    CcRecipients = ccRecipients
                };
                // Send the email       
                graphServiceClient
                    .Users[fromAddress]
                    .SendMail(mailMessage, true)
                    .Request()
                    .PostAsync()
                    .Wait();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Email sending failed: " + ex);
                return false;
            }
        }

        /// <summary>
        /// First registration step: checks the network, validates the typed address, generates a
        /// fresh code into sOTP and mails it. Only a successful send locks the email box and
        /// switches the form to the validation step. Every early return leaves the form in the send
        /// state.
        /// </summary>
        private void btnSend_OTP_Click(object sender, EventArgs e)
        {
            // GetIsNetworkAvailable only reports that some network interface is up, so a true
            // result does not prove the mail service is reachable. A failed send is still handled
            // further down.
            bool IsConnected = IsInternetConnected();
            if (!IsConnected)
            {
                PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.INTERNET_ERROR);
            }
            else
            {
                try
                {
                    // Each new send resets the miss counter that btnValidate_Click uses, so three
                    // wrong entries are counted per code requested.
                    RetryOTP = 0;
                    // The hint text counts as empty, because the box shows it when nothing has
                    // been typed.
                    if (txtEmail.Text == PromptMessages.HINT || txtEmail.Text == "")
                    {
                        lbl_ErrorEmail.Text = PromptMessages.EMPTY_EMAIL;
                        lbl_ErrorEmail.Visible = true;
                        txtEmail.Font = new System.Drawing.Font(ProductLabel.FONT_TYPE, 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
                        txtEmail.ForeColor = System.Drawing.Color.Gray;
                        // Restores the grey italic hint so the box matches its untouched look.
                        txtEmail.Text = PromptMessages.HINT;
                        lbl_ErrorEmail.Visible = true;
                        return;
                    }
                    // A mismatch against ProductLabel.EMAIL_VALIDATOR clears the box rather than
                    // restoring the hint.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(txtEmail.Text, ProductLabel.EMAIL_VALIDATOR))
                    {
                        txtEmail.Text = "";
                        lbl_ErrorEmail.Text = PromptMessages.INVALID_FORMAT;
                        lbl_ErrorEmail.Visible = true;
                        this.Show();
                        return;
                    }

                    // OTPFunction also leaves the code in sOTP for btnValidate_Click. If
                    // generation fails it returns null, and the concatenation below then inserts
                    // an empty code.
                    String res = OTPFunction();
                    string messageSend = "";
                    messageSend = messageSend + PromptMessages.VALIDATION_CODE + "\n"
        + res + "\n" + "\n";
                    messageSend = messageSend + PromptMessages.PRODUCT_NAME_EMAIL;

                    string subjectSend = PromptMessages.PRODUCT_NAME_EMAIL;
                    
                    bool bFlag = SendEmail(ProductLabel.EMAIL_REGISTRATION_FOR_REGISTRATION, txtEmail.Text, messageSend, subjectSend, PromptMessages.TENANT_ID, PromptMessages.CLIENT_ID, PromptMessages.CLIENT_SECRET);
                    if (bFlag)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME,PromptMessages.VALIDATION_SENT, PrinoVex.Gadgets.Choice.OK);
                        // Locking the email box keeps the address fixed while its code is checked.
                        // btnValidate_Click unlocks it after three misses.
                        txtEmail.Enabled = false;
                        txtOTP.Enabled = true;
                        btnSend_OTP.Hide();
                        btnValidate.Show();
                    }
                    else
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.OTP_SENT_ERROR, PrinoVex.Gadgets.Choice.OK);
                        return;
                    }
                }
                catch (Exception Ex1)
                {
                    // Only the exception message is logged here, whereas the send helpers log the
                    // whole exception.
                    m_objLogFile.Error(PromptMessages.SENT_EMAIL_ERROR + Ex1.Message);
                }
            }
        }

        /// <summary>
        /// Used as a pre-check by both mail flows.
        /// </summary>
        private bool IsInternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Draws iOTPLength entries from saAllowedCharacters with a cryptographic generator and
        /// concatenates them, so an entry longer than one character lengthens the result. The code
        /// is also written to the sOTP field, which btnValidate_Click compares against. A length of
        /// zero or less gives an empty string. An empty array makes NextRandomIndex divide by zero,
        /// which is caught: sOTP becomes null and the method returns null.
        /// </summary>
        public string GenerateRandomOTP(int iOTPLength, string[] saAllowedCharacters)
        {
            try
            {
                // sOTP is built in place with +=, so it must start empty or the new picks would be
                // appended to the previous code.
                sOTP = string.Empty;
                string sCharacters = string.Empty;
                using (var rand = RandomNumberGenerator.Create())
                {
                    for (var i = 0; i < iOTPLength; i++)
                    {
                        sCharacters = saAllowedCharacters[NextRandomIndex(rand, saAllowedCharacters.Length)];
                        sOTP += sCharacters;
                    }
                }
                return sOTP;
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error(PromptMessages.RANDOM_OTP + Ex.Message);
                sOTP = null;
                return null;
            }
        }

        /// <summary>
        /// Returns a uniformly distributed index from 0 to iMax-1. A random uint taken modulo iMax
        /// directly would slightly favour low indexes, so values at or above uLimit, a multiple of
        /// iMax, are redrawn. For iMax = 10: uint.MaxValue is 4294967295, its remainder mod 10 is
        /// 5, so uLimit is 4294967290. Only the six values 4294967290 to 4294967295 are rejected.
        /// </summary>
        private static int NextRandomIndex(RandomNumberGenerator rand, int iMax)
        {
            byte[] bBuffer = new byte[4];
            uint uLimit = uint.MaxValue - (uint.MaxValue % (uint)iMax);
            uint uValue;
            do
            {
                rand.GetBytes(bBuffer);
                // Byte order does not matter here, because all four bytes are random.
                uValue = BitConverter.ToUInt32(bBuffer, 0);
            } while (uValue >= uLimit);
            return (int)(uValue % (uint)iMax);
        }

        /// <summary>
        /// Fixes the code at six picks from the ten PromptMessages entries and leaves the drawing,
        /// and the update of sOTP, to GenerateRandomOTP.
        /// </summary>
        public string OTPFunction()
        {
            // This goes through Error, so an entry at that level is written on every code request.
            m_objLogFile.Error(PromptMessages.OTP_GENERATFION);
            string[] saAllowedNumbers = { PromptMessages.A_NUM, PromptMessages.B_NUM, PromptMessages.C_NUM, PromptMessages.D_NUM, PromptMessages.E_NUM, PromptMessages.F_NUM, PromptMessages.G_NUM, PromptMessages.H_NUM, PromptMessages.I_NUM, PromptMessages.J_NUM };

            return GenerateRandomOTP(6, saAllowedNumbers);
        }

        /// <summary>
        /// Compares the typed code with the sOTP from the last send, using an exact, case-sensitive
        /// match. A match opens the password step and enables btnRegistration. A miss clears the
        /// box and counts toward RetryOTP. The third miss returns the form to the send step, where
        /// a new code must be requested.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box only shows a prompt and does not count as a miss.
                if (txtOTP.Text == "")
                {
                    lblOTP_ERROR.Text = PromptMessages.ENTER_OTP;
                    return;
                }
                else if (txtOTP.Text == sOTP)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.OTP_VALIDATED, PrinoVex.Gadgets.Choice.OK);
                    PanelOTP_Validation.Visible = false;
                    PanelOTP_Validation.Hide();
                    PassInfoPanel.Visible = true;
                    txtPassword.Visible = true;
                    btnValidate.Hide();
                    lblConfirm_Pass.Visible = true;
                    txtPass_Confirm.Visible = true;
                    btnRegistration.Enabled = true;
                }
                else
                {
                    lblOTP_ERROR.Text = PromptMessages.INVALID_OTP;
                    txtOTP.Text = "";
                    RetryOTP = RetryOTP + 1;
                    // The counter is checked right after the increment and zeroed when it fires,
                    // so it runs 1, 2, 3 and starts over.
                    if (RetryOTP == 3)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.INVALID_OTP_MSG, PrinoVex.Gadgets.Choice.OK);
                        txtEmail.Enabled = true;
                        btnSend_OTP.Show();
                        btnValidate.Hide();
                        txtOTP.Enabled = false;
                        RetryOTP = 0;
                        lblOTP_ERROR.Text = "";
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(PromptMessages.OTP_VALIDATION + ex);
            }
        }
        /// <summary>
        /// Hides the email error as soon as the user edits the box.
        /// </summary>
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            lbl_ErrorEmail.Visible = false;
        }

        /// <summary>
        /// The tooltip text is set again on every hover rather than once.
        /// </summary>
        private void PassInfoPanel_MouseHover(object sender, EventArgs e)
        {
            string toolTipMessage = PromptMessages.TOOLTIPMSG;
            PassToolTip.SetToolTip(this.PassInfoPanel, toolTipMessage);
            PassInfoPanel.Show();
        }

        /// <summary>
        /// async void is what the event signature allows. The try around the await is the only
        /// place errors from ProcessUnblockingAsync are caught, because an exception escaping an
        /// async void handler is raised on the UI context instead of reaching a caller.
        /// </summary>
        private async void btnUnblock_Click(object sender, EventArgs e)
        {
            try
            {
                await ProcessUnblockingAsync();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("btnUnblock_Click: " + ex);
            }
        }

        /// <summary>
        /// Encrypts a UTF-8 string with AES-256 in CBC mode and returns Base64. The password is
        /// hashed with SHA-256, and the hash is fed to Rfc2898DeriveBytes (PBKDF2, 1000 iterations)
        /// with a fixed salt. The first 32 derived bytes become the key and the next 16 the IV.
        /// AES_Decrypt repeats these steps exactly, so any change here must be mirrored there or
        /// stored values stop decrypting. Null or empty input returns null, and any failure, such
        /// as a null password, is logged and returns null.
        /// </summary>
        public string AES_Encrypt(string f_InputString, string password)
        {
            byte[] bResult = null;
            byte[] bSalt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            string sReturnValue = null;
            try
            {
                if (!string.IsNullOrEmpty(f_InputString))
                {
                    byte[] bInputString = Encoding.UTF8.GetBytes(f_InputString);
                    byte[] bPassword = Encoding.UTF8.GetBytes(password);
                    // Hashing first turns a password of any length into 32 bytes before key
                    // derivation.
                    bPassword = SHA256.Create().ComputeHash(bPassword);

                    using (var ms = new MemoryStream())
                    {
                        using (RijndaelManaged AES = new RijndaelManaged())
                        {
                            AES.KeySize = 256;
                            AES.BlockSize = 128;

                            var key = new Rfc2898DeriveBytes(bPassword, bSalt, 1000);
                            // Key and IV come from one derivation stream, and each GetBytes call
                            // continues where the last one stopped. The order Key then IV is
                            // therefore part of the format.
                            AES.Key = key.GetBytes(AES.KeySize / 8);
                            AES.IV = key.GetBytes(AES.BlockSize / 8);

                            AES.Mode = CipherMode.CBC;

                            using (var cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
                            {
                                cs.Write(bInputString, 0, bInputString.Length);
                                // Closing the CryptoStream writes the final padded block (PKCS7 by
                                // default) into ms. Reading ms before this would miss that block.
                                cs.Close();
                            }

                            // MemoryStream.ToArray still works after the CryptoStream has closed
                            // ms.
                            bResult = ms.ToArray();
                        }
                    }
                    // For example, a 5-byte input pads to one 16-byte block, which encodes to 24
                    // Base64 characters.
                    sReturnValue = Convert.ToBase64String(bResult);
                }
                return sReturnValue;
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error(PromptMessages.ENCRYPTION + Ex.Message);
                sReturnValue = null;
                return null;
            }
        }

        /// <summary>
        /// Reverses AES_Encrypt: decodes the Base64, derives the same key and IV from the password,
        /// decrypts, and reads the bytes as UTF-8. Null or empty input returns null. Invalid
        /// Base64, a null password or a wrong password (normally caught as bad padding) are logged
        /// and also return null, so callers cannot tell a failure from a missing value.
        /// </summary>
        public string AES_Decrypt(string ToBeDecrypted, string password)
        {
            byte[] bResult = null;
            byte[] bSalt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            string sReturnValue = null;
            try
            {
                if (string.IsNullOrEmpty(ToBeDecrypted))
                {
                    return sReturnValue;
                }

                byte[] bToBeDecrypted = Convert.FromBase64String(ToBeDecrypted);
                byte[] bPassword = Encoding.UTF8.GetBytes(password);
                bPassword = SHA256.Create().ComputeHash(bPassword);
                using (var ms = new MemoryStream())
                {
                    using (RijndaelManaged AES = new RijndaelManaged())
                    {
                        AES.KeySize = 256;
                        AES.BlockSize = 128;

                        var key = new Rfc2898DeriveBytes(bPassword, bSalt, 1000);
                        AES.Key = key.GetBytes(AES.KeySize / 8);
                        AES.IV = key.GetBytes(AES.BlockSize / 8);
                        AES.Mode = CipherMode.CBC;

                        // The padding check happens when Close flushes the last block, so a
                        // mismatch throws there.
                        using (var cs = new CryptoStream(ms, AES.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(bToBeDecrypted, 0, bToBeDecrypted.Length);
                            cs.Close();
                        }
                        bResult = ms.ToArray();
                    }
                }
                sReturnValue = Encoding.UTF8.GetString(bResult);
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error(PromptMessages.DECRYPTION + Ex.Message);
            }
            return sReturnValue;
        }

        /// <summary>
        /// Runs ProductLabel.QUERY_EMAIL_AND_PASSWORD and returns column 0 of the last row read, or
        /// null when there are no rows. btnSendPass_Click treats the value as ciphertext for
        /// AES_Decrypt. Only Open sits inside the try, so errors from the query itself propagate to
        /// the caller.
        /// </summary>
        public string CheckEmail()
        {
            string Email = null;
            SqliteConnection myConnection = new SqliteConnection(ProductLabel.CONNECTION_STRING);
            try
            {
                myConnection.Open();
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error(PromptMessages.CHECK_EMAIL + Ex);
            }
            SqliteCommand myCommand = myConnection.CreateCommand();
            myCommand.CommandText = ProductLabel.QUERY_EMAIL_AND_PASSWORD;
            SqliteDataReader myReader = myCommand.ExecuteReader();
            // When several rows come back, each one overwrites Email, so the last row wins.
            while (myReader.Read())
            {
                Email = myReader.GetString(0);
            }
            return Email;
        }

        /// <summary>
        /// Same query as CheckEmail but returns column 1 of the last row. It returns null when
        /// there are no rows, and on any error, which is logged.
        /// </summary>
        public string CheckPassInDB()
        {
            string PassCheck = null;
            try
            {
                SqliteConnection myConnection = new SqliteConnection(ProductLabel.CONNECTION_STRING);
                myConnection.Open();
                SqliteCommand myCommand = myConnection.CreateCommand();
                myCommand.CommandText = ProductLabel.QUERY_EMAIL_AND_PASSWORD;
                SqliteDataReader myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    PassCheck = myReader.GetString(1);
                }
                return PassCheck;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(PromptMessages.CHECK_PWD_DB + ex.Message);
                PassCheck = null;
                return null;
            }

        }

        /// <summary>
        /// Password recovery: loads and decrypts the registered email and password with
        /// DefaultPass, checks the network and the typed address, then mails the decrypted
        /// password. If the box still shows the hint, the checkbox path can send to the registered
        /// address instead. The database reads and decryption run before the network check, so
        /// their errors reach the outer catch even when offline.
        /// </summary>
        private void btnSendPass_Click(object sender, EventArgs e)
        {
            try
            {
                string Email_Fromdb = CheckEmail();
                string registeredEmail = AES_Decrypt(Email_Fromdb, DefaultPass);
                string Encryptpass = CheckPassInDB();

                string password = AES_Decrypt(Encryptpass, DefaultPass);
                bool bFlag = IsInternetConnected();
                if (!bFlag)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.INTERNET_ERROR);
                    return;
                }
                // An empty box stops here. The hint text passes both this check and the next one,
                // because the next branch excludes it.
                if (txtEmailForgotten.Text == "")
                {
                    lblError_InvalidEmail.Text = PromptMessages.INVALID_EMAIL;
                    lbl_EmailHint.Visible = false;
                    return;
                }
                else if (txtEmailForgotten.Text != registeredEmail && txtEmailForgotten.Text != PromptMessages.HINT)
                {
                    txtEmailForgotten.Text = "";
                    lbl_EmailHint.Visible = false;
                    lblError_InvalidEmail.Text = PromptMessages.NOT_MATCHING;
                    return;
                }
                try
                {
                    // Text without '@' makes index 1 throw, and the inner catch logs it, so
                    // nothing is sent.
                    string[] Email_Headline = txtEmailForgotten.Text.Split('@');
                    string headline = Email_Headline[1];
                    string messageSend = "";
                    messageSend = messageSend + PromptMessages.USBPASSWORD + "\n\n";
                    // The decrypted password goes into the body. If decryption failed it is null
                    // and concatenates as empty.
                    messageSend = messageSend + PromptMessages.DEFAULT_PASS + password + PromptMessages.NEWLINE;
                    messageSend = messageSend + PromptMessages.PRODUCT_NAME_EMAIL;
                    // At this point the text is either the hint or the registered address. The
                    // checkbox appears only while the hint shows, so at most one branch below
                    // sends.
                    if (txtEmailForgotten.Text == PromptMessages.HINT)
                    {
                        checkBox_ForgotPWD.Visible = true;
                        lbl_EmailHint.Visible = false;
                    }
                    else
                    {
                        checkBox_ForgotPWD.Visible = false;
                        lbl_EmailHint.Visible = true;
                    }
                    string subjectSend = "USB Blocker";
                    // The checkbox only becomes visible after a click made while the hint is
                    // showing. The user must tick it and click again for this branch to run.
                    if (checkBox_ForgotPWD.Checked == true)
                    {
                        // The box may still hold the hint, so the mail goes to the registered address.
                        bool bState = SendEmail(ProductLabel.EMAIL_REGISTRATION_FOR_REGISTRATION, registeredEmail, messageSend, subjectSend, PromptMessages.TENANT_ID, "<client-id>", PromptMessages.CLIENT_SECRET);
                        // SendEmail has already logged a failure, so the form stays unchanged for
                        // another try.
                        if (bState)
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.SENT_EMAIL, PrinoVex.Gadgets.Choice.OK);
                            txtEmailForgotten.Text = "";
                            // This handler never re-enables these buttons, so after one successful
                            // send no further recovery mail or block/unblock action can come from
                            // them here.
                            btnSendPass.Enabled = false;
                            btnBlock.Enabled = false;
                            btnUnblock.Enabled = false;
                            checkBox_ForgotPWD.Checked = false;
                        }
                        else
                        {
                            return;
                        }

                    }
                    else if (txtEmailForgotten.Text.Equals(registeredEmail))
                    {
                        // The earlier check used ordinal comparison, so the typed address must
                        // match the registered one exactly, including case.
                        bool bState = SendEmail(ProductLabel.EMAIL_REGISTRATION_FOR_REGISTRATION, txtEmailForgotten.Text, messageSend, subjectSend, PromptMessages.TENANT_ID, "<client-id>", PromptMessages.CLIENT_SECRET);
                        // As above, a failed send leaves the form unchanged.
                        if (bState)
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(ProductLabel.PRODUCT_NAME, PromptMessages.SENT_EMAIL, PrinoVex.Gadgets.Choice.OK);
                            txtEmailForgotten.Text = "";
                            btnSendPass.Enabled = false;
                            btnBlock.Enabled = false;
                            btnUnblock.Enabled = false;
                            checkBox_ForgotPWD.Checked = false;
                        }
                        else
                        {
                            return;
                        }

                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error(PromptMessages.EMAIL_ERROR + ex);
                }
            }
            catch (Exception Ex1)
            {
                m_objLogFile.Error(PromptMessages.PASSWORD_ERROR + Ex1);
            }
        }
        /// <summary>
        /// Clears the grey italic hint when the box gets focus, so the user types into an empty
        /// box. Real text is left as it is.
        /// </summary>
        private void txtEmail_Enter(object sender, EventArgs e)
        {
            if (txtEmail.Text == PromptMessages.HINT)
            {
                txtEmail.Text = "";
                txtEmail.ForeColor = System.Drawing.Color.Black;
                txtEmail.Font = new System.Drawing.Font(ProductLabel.FONT_TYPE, 10F, System.Drawing.FontStyle.Regular);
            }
        }
        /// <summary>
        /// Any key switches to normal styling, which also covers typing that starts without the
        /// hint having been cleared.
        /// </summary>
        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtEmail.ForeColor = System.Drawing.Color.Black;
            txtEmail.Font = new System.Drawing.Font(ProductLabel.FONT_TYPE, 10F, System.Drawing.FontStyle.Regular);
        }
        /// <summary>
        /// Only restyles and does not put the hint text back, so an empty box stays empty but grey.
        /// btnSend_OTP_Click treats empty and hint alike.
        /// </summary>
        private void txtEmail_Leave(object sender, EventArgs e)
        {
            if (txtEmail.Text == "" || txtEmail.Text == PromptMessages.HINT)
            {

                txtEmail.ForeColor = System.Drawing.Color.Gray;
                txtEmail.Font = new System.Drawing.Font(ProductLabel.FONT_TYPE, 10F, System.Drawing.FontStyle.Italic);
            }
        }
        private void USBBlocker_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clears the password validation message as soon as the password changes.
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            lbl_PassValidator.Text = "";
        }

        /// <summary>
        /// Clears the confirmation error on each key press in the confirm box.
        /// </summary>
        private void txtPass_Confirm_KeyPress(object sender, KeyPressEventArgs e)
        {
            lblConfirmPass_Error.Text = "";
        }
    }
}
