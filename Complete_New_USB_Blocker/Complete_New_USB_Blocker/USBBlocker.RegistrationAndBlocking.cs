/*
 * Registers a user, tracks the demo trial and blocks USB storage from this Windows form. It stores
 * AES-encrypted email, password and date in a database through UserContext, and it locks down and
 * disables service registry keys. Registration writes the row that btnBlock_Click later looks up.
 * In demo mode the first block replaces that row's date with the current time, and
 * CheckHowManyDaysLeft and isSystemDateWrong both read that date back. btnBlock_Click validates,
 * asks for the password in a ValidationPrompt dialog, then runs worker_DoWork on the shared
 * BackgroundWorker, whose completion handler restores the UI. Every registry ACL change here
 * follows one pattern: the running user becomes owner, inherited rules are dropped, NETWORK
 * SERVICE and Everyone get read access, and Administrators, SYSTEM and the running user get full
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Complete_New_USB_Blocker.Helper;
using DataProvider;
using log4net;
using log4net.Config;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using PrinoVex;
using PrinoVex.Gadgets;
using UIGadgets;



namespace Complete_New_USB_Blocker
{
    public partial class USBBlocker : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the file's owner-and-ACL pattern to the StorageDevicePolicies key under HKLM.
        /// Any failure is only logged, including a missing key (OpenSubKey returns null and
        /// GetAccessControl then throws) or lacking rights.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void ResetEnviornment()
        {
            try
            {
                List<string> lstUsers = LoadUsers();
                // The key is opened writable, so the process needs write access to HKLM.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\StorageDevicePolicies", true);
                RegistrySecurity registrySecurity = registryKey.GetAccessControl();

                string strOwnerPlusUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                string strSYSTEM = @"NT AUTHORITY\SYSTEM";
                string strDomain = @"NT AUTHORITY\NETWORK SERVICE";
                string strDomainEveryOne = @"Everyone";

                NTAccount ownerAccount = new NTAccount(strOwnerPlusUser);
                // A refused ownership or ACL change throws only when SetAccessControl writes it,
                // and that exception is caught below.
                registrySecurity.SetOwner(ownerAccount);

                // Turning protection on with preserveInheritance false removes the inherited
                // rules, so only the explicit rules set below remain. SetAccessRule also replaces
                // any existing allow rule for the same identity instead of adding a second one.
                registrySecurity.SetAccessRuleProtection(true, false);
                registrySecurity.SetAccessRule(new RegistryAccessRule(strDomain, RegistryRights.ReadKey, AccessControlType.Allow));
                registrySecurity.SetAccessRule(new RegistryAccessRule(strDomainEveryOne, RegistryRights.ReadKey, AccessControlType.Allow));
                // Administrators is given by well-known SID rather than by name, so it resolves
                // even where the local group has a different name.
                registrySecurity.SetAccessRule(new RegistryAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null), RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurity.SetAccessRule(new RegistryAccessRule(strSYSTEM, RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurity.SetAccessRule(new RegistryAccessRule(strOwnerPlusUser, RegistryRights.FullControl, AccessControlType.Allow));
                // Nothing reaches the registry until this call; the edits above only change the
                // in-memory security object.
                registryKey.SetAccessControl(registrySecurity);
            }
            catch (Exception e1)
            {
                m_objLogFile.Error("ResetEnviornment()" + e1.ToString());
            }
        }

        /// <summary>
        /// Builds WMI connection options that impersonate the caller, use default authentication
        /// and enable the caller's privileges. It returns null only if building them throws, so
        /// callers must allow for null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static ConnectionOptions RegistryConnectionOptions()
        {
            try
            {
                ConnectionOptions conn = new ConnectionOptions();
                conn.Impersonation = ImpersonationLevel.Impersonate;
                conn.Authentication = AuthenticationLevel.Default;
                conn.EnablePrivileges = true;
                return conn;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Decrypts the text from MaskEmail with AES_Decrypt under DefaultPass and passes the
        /// result through EmailHint. It keeps that hint in HintEmailCopy, shows it in lbl_EmailHint
        /// after the YOUR_EMAIL prefix, and returns the same string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public string YourEmailIs()
        {
            string maskedEmail = MaskEmail();
            string decryptedEmail = AES_Decrypt(maskedEmail, DefaultPass);
            string strEmail = EmailHint(decryptedEmail);
            HintEmailCopy = strEmail;
            lbl_EmailHint.Text = PromptMessages.YOUR_EMAIL + strEmail;
            return HintEmailCopy;
        }

        /// <summary>
        /// Checks the fields in order: email, password present, password rule, confirmation
        /// present, confirmation match. It stops at the first failure with a message beside the
        /// field; otherwise it stores the user, sends a welcome mail and switches the form to its
        /// post-registration state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            try
            {
                lbl_ErrorEmail.Visible = false;         //THIS IS THE LABEL FOR EMAIL ERROR!!
                UserContext db_user = new UserContext();
                bool IsError = false;

                // "Email Address" is the placeholder text and is treated here the same as an empty
                // field.
                if (txtEmail.Text == "Email Address")
                {
                    lbl_ErrorEmail.Text = PromptMessages.EMPTY_EMAIL;
                    lbl_ErrorEmail.Visible = true;
                    IsError = false;
                    return;
                }
                else
                {
                    if (txtEmail.Text == "")
                    {
                        lbl_ErrorEmail.Text = PromptMessages.EMPTY_EMAIL;
                        lbl_ErrorEmail.Visible = true;
                        IsError = false;
                        return;
                    }
                    if (txtEmail.Text == "" || txtEmail.Text == "Email Address")
                    {
                        lbl_ErrorEmail.Text = PromptMessages.EMPTY_EMAIL;
                        lbl_ErrorEmail.Visible = true;
                        IsError = false;
                        txtEmail.Focus();
                        return;
                    }
                }

                if (txtPassword.Text == "")
                {
                    lbl_PassValidator.Text = PromptMessages.EMPTY_PASSWORD;
                    lbl_PassValidator.Visible = true;
                    txtPassword.Focus();
                    return;
                }
                else if (!IsPasswordValid(txtPassword.Text))
                {
                    lbl_PassValidator.Text = PromptMessages.INVALID_PASSWORD;
                    lbl_PassValidator.Visible = true;
                    IsError = true;
                    return;
                }

                //Confirm Password
                if (txtPass_Confirm.Text == "")
                {
                    lblConfirmPass_Error.Text = PromptMessages.CONFIRM_PASSWORD_EMPTY_FIELD;
                    lblConfirmPass_Error.Visible = true;
                    txtPass_Confirm.Focus();
                    return;
                }
                else if (txtPassword.Text != txtPass_Confirm.Text)
                {
                    // On a mismatch the confirmation box is cleared and IsError is set, but the
                    // method does not return here; the IsError check below stops it.
                    lblConfirmPass_Error.Text = PromptMessages.PASSWORD_MATCHING_ERROR;
                    txtPass_Confirm.Text = "";
                    lblConfirmPass_Error.Visible = true;
                    txtPass_Confirm.Focus();
                    IsError = true;
                }
                else
                {
                    btnRegistration.Enabled = true;
                }


                // Only a confirmation mismatch reaches this line with IsError true; every other
                // failure has already returned.
                if (IsError)
                    return;


                lblUnblockMessage.Visible = true;

                // EnsureCreated creates the database and its tables when absent and leaves an
                // existing database as it is.
                db_user.DbExist();
                db_user.Database.EnsureCreated();


                string Encrypted_Email = AES_Encrypt(txtEmail.Text, DefaultPass);
                string Encrypted_Password = AES_Encrypt(txtPassword.Text, DefaultPass);

                // new DateTime() is DateTime.MinValue, not the current time, so every registration
                // stores the encryption of the same date text. btnBlock_Click finds the row by
                // encrypting this same value, and in demo mode it replaces the value with the real
                // time on the first block.
                DateTime NowTime = new DateTime();
                string DateValue = NowTime.ToString();
                string Encrypted_Value = AES_Encrypt(DateValue, DefaultPass);

                // The row holds email, password and date only as AES_Encrypt output under
                // DefaultPass, with User_IsRegistred set true.
                db_user.User.Add(new UserRegistrationInfo()
                {
                    User_Email = Encrypted_Email,
                    User_Password = Encrypted_Password,
                    User_IsRegistred = true,
                    Date_Time = Encrypted_Value
                });
                // The row is committed before the alert and the mail, so a mail failure afterwards
                // leaves the registration in place.
                db_user.SaveChanges();

                Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.REGISTRATION_SUCESS, Choice.OK);


                // Send Greetings Mail
                bool mailStatus = SendMailAfterSuccessfullRegistration();
                // A mail failure is only logged; the UI still switches to the registered state.
                if (!mailStatus) { m_objLogFile.Error("ScanOutConfig:Config window: After Clicking Done, Email was not sent"); }


                // The registration button is hidden from here on, so this form cannot add a second
                // row in the same session.
                UserInfoPanel.Hide();
                btnRegistration.Visible = false;
                PanelForgotPass.Visible = true;
                tab_Registration.Text = PromptMessages.AFTER_REGISTRATION_FORM_TEXT;
                lblHeading.Text = PromptMessages.AFTER_REGISTRATION_FORM_TEXT;
                SucessfulRegistred = true;
                // isBlockedPorts picks the landing tab: true shows the Block tab with Block
                // enabled, false shows the Unblock tab with Unblock enabled.
                if (isBlockedPorts())
                {
                    btnBlock.Enabled = true;
                    this.MainTabs.SelectedTab = this.tabBlock;
                }
                else if (!isBlockedPorts())
                {
                    btnUnblock.Enabled = true;
                    this.MainTabs.SelectedTab = this.tabUnblock;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including database or encryption failures, is logged and
                // swallowed, and the UI is left in whatever state the failure reached.
                m_objLogFile.Error("Error Thrown in btnRegistration_Click():" + ex);
            }
        }

        //Send an Email after succesfully registring 7 days trial version
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool SendMailAfterSuccessfullRegistration()
        {
            // Reads the configured message and replaces its recipient with the address typed in
            // txtEmail. It then reads tenant ID, client ID and client secret from
            // EmailConfigurationHelper, passes everything to SendEmailAfterRegistration and
            // returns its bool.
            string FromAddress = string.Empty;
            string ToAddress = string.Empty;
            string[] CcAddresses = null;
            string _msg = null;
            string _subject = string.Empty;

            EmailConfigurationHelper.EmailMessage objEmail = EmailConfigurationHelper.GetEmailMessage();

            if (txtEmail.Text != null)
            {
                objEmail.ToAddress = txtEmail.Text; //Email of the user from UI will override the ToAddress from appconfig.
            }

            if (objEmail != null)
            {
                FromAddress = objEmail.FromAddress;
                ToAddress = objEmail.ToAddress;
                CcAddresses = objEmail.CcAddresses;
                _msg = objEmail.Message;
                _subject = objEmail.Subject;
            }

            // These three settings are read separately from the message settings and passed on
            // unchanged; this method does not check them.
            string tenantId = EmailConfigurationHelper.GetTenantID();
            string clientId = EmailConfigurationHelper.GetClientID();
            string clientSecret = EmailConfigurationHelper.GetClientSecret();

            return SendEmailAfterRegistration(FromAddress, ToAddress, CcAddresses, _msg, _subject, tenantId, clientId, clientSecret);
        }

        /// <summary>
        /// Encodes with Encoding.ASCII, whose default replacement turns any non-ASCII character
        /// into '?'.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static byte[] BytesFromString(string str)
        {
            return Encoding.ASCII.GetBytes(str);
        }

        /// <summary>
        /// Reads the three-character numeric code at the start of a reply line, so "250 OK" gives
        /// 250. A string shorter than three characters throws ArgumentOutOfRangeException, and
        /// non-digits make int.Parse throw FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static int GetResponseCode(string ResponseString)
        {
            return int.Parse(ResponseString.Substring(0, 3));
        }

        //****** PASSWORD TEXTBOX VALIDATION*******


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private bool IsPasswordValid(string str)
        {
            // Matches PromptMessages.PASSWORD_REGEX against txtPassword.Text, not against the str
            // argument; the call shown passes that same text. Regex.IsMatch accepts a match
            // anywhere in the text unless the pattern itself is anchored.
            Regex regex = new Regex(PromptMessages.PASSWORD_REGEX);
            return regex.IsMatch(txtPassword.Text);
        }


        //This is the backgroundworker Thread & User Interface thread is not affected by it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each step is waited for, so a failed one ends the work with its error.
            RemoveAllPendrives(xmlDoc);
            // RemoveAllPendrives runs first and synchronously on the shared xmlDoc. Wait wraps a
            // failure in an AggregateException, which BackgroundWorker hands to the completed
            // handler as e.Error.
            ProcessBlockingAsync().Wait();
            SaveXmlDocument(xmlDoc).Wait();
            // SetUSBIdsBlockPortsAsync contains no await, so its registry work runs synchronously
            // on this worker thread before the Wait returns.
            SetUSBIdsBlockPortsAsync().Wait();

            // xmlDoc is saved a second time after the registry step, so a failure there still
            // leaves the earlier save on disk.
            SaveXmlDocument(xmlDoc).Wait();
        }

        //*****SET USB REGISTRY KEYS TO VALUE OF 4*********

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private async Task SetUSBIdsBlockPortsAsync()
        {
            // This runs on the background worker's thread, so the button is changed on the UI thread.
            this.BeginInvoke(new Action(() => btnBlock.Enabled = false));
            // USBSTOR is the Windows USB mass-storage driver service. A missing key makes
            // OpenSubKey return null and is skipped without error, while a refused write-open
            // throws and ends the worker with that error.
            RegistryKey USBSTORKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\USBSTOR", true);
            if (USBSTORKey != null)
            {
                // The key's ACL is rewritten with the same pattern as ResetEnviornment, leaving
                // full control only to Administrators, SYSTEM and the running user.
                RegistrySecurity registrySecurityUSBSTORKey = USBSTORKey.GetAccessControl();
                string strOwnerPlusUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                string strSYSTEM = @"NT AUTHORITY\SYSTEM";
                string strDomain = @"NT AUTHORITY\NETWORK SERVICE";
                string strDomainEveryOne = @"Everyone";

                NTAccount ownerAccount = new NTAccount(strOwnerPlusUser);
                registrySecurityUSBSTORKey.SetOwner(ownerAccount);

                registrySecurityUSBSTORKey.SetAccessRuleProtection(true, false);
                registrySecurityUSBSTORKey.SetAccessRule(new RegistryAccessRule(strDomain, RegistryRights.ReadKey, AccessControlType.Allow));
                registrySecurityUSBSTORKey.SetAccessRule(new RegistryAccessRule(strDomainEveryOne, RegistryRights.ReadKey, AccessControlType.Allow));
                registrySecurityUSBSTORKey.SetAccessRule(new RegistryAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null), RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurityUSBSTORKey.SetAccessRule(new RegistryAccessRule(strSYSTEM, RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurityUSBSTORKey.SetAccessRule(new RegistryAccessRule(strOwnerPlusUser, RegistryRights.FullControl, AccessControlType.Allow));
                USBSTORKey.SetAccessControl(registrySecurityUSBSTORKey);

                // A service Start value of 4 means disabled, so Windows does not start this
                // service. The ACL is written before the value.
                USBSTORKey.SetValue("Start", 4, RegistryValueKind.DWord);

            }

            // Each key is handled on its own, so a missing USBSTOR key does not skip this one.
            RegistryKey WpcssKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\WpcUsbDkmUmdf", true);
            if (WpcssKey != null)
            {
                RegistrySecurity registrySecurityWpcssKey = WpcssKey.GetAccessControl();
                string strOwnerPlusUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                string strSYSTEM = @"NT AUTHORITY\SYSTEM";
                string strDomain = @"NT AUTHORITY\NETWORK SERVICE";
                string strDomainEveryOne = @"Everyone";

                NTAccount ownerAccount = new NTAccount(strOwnerPlusUser);
                registrySecurityWpcssKey.SetOwner(ownerAccount);

                registrySecurityWpcssKey.SetAccessRuleProtection(true, false);
                registrySecurityWpcssKey.SetAccessRule(new RegistryAccessRule(strDomain, RegistryRights.ReadKey, AccessControlType.Allow));
                registrySecurityWpcssKey.SetAccessRule(new RegistryAccessRule(strDomainEveryOne, RegistryRights.ReadKey, AccessControlType.Allow));
                registrySecurityWpcssKey.SetAccessRule(new RegistryAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null), RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurityWpcssKey.SetAccessRule(new RegistryAccessRule(strSYSTEM, RegistryRights.FullControl, AccessControlType.Allow));
                registrySecurityWpcssKey.SetAccessRule(new RegistryAccessRule(strOwnerPlusUser, RegistryRights.FullControl, AccessControlType.Allow));
                WpcssKey.SetAccessControl(registrySecurityWpcssKey);

                WpcssKey.SetValue("Start", 4, RegistryValueKind.DWord);
            }
        }


        //To encrypt and decrypt the Check Date
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static string EncryptString(string input, string key)
        {
            // XORs each character with the key character at the same position, cycling through the
            // key: a five-character input with a three-character key uses key indices 0,1,2,0,1.
            // Applying it twice with the same key restores the input, which is why DecryptString
            // simply calls it. An empty key makes i % key.Length throw DivideByZeroException.
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < input.Length; ++i)
            {
                result.Append((char)(input[i] ^ key[i % key.Length]));
            }
            return result.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string DecryptString(string input, string key)
        {
            return EncryptString(input, key);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises RunWorkerCompleted on the UI thread that started it, so
            // controls are touched directly. The GIF is hidden first so it disappears on both the
            // failure and the success path.
            i = 0;
            Gif_Picturebox.Visible = false;
            Gif_Picturebox.Enabled = false;
            Gif_Picturebox.Refresh();
            // A failed block is reported, and the Block button is enabled again for another try.
            if (e.Error != null)
            {
                m_objLogFile.Error("Blocking failed: " + e.Error);
                btnBlock.Enabled = true;
                Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.BLOCK_FAILED, Choice.OK);
                return;
            }
            //SET UI FOR UNBLOCK
            this.MainTabs.SelectedTab = this.tabUnblock;
            btnUnblock.Enabled = true;
            Stop = true;

            // This handler is queued to the UI thread, so it cannot run before btnBlock_Click
            // returns. In demo mode the days-left figure therefore sees the date that click saved,
            // and is spliced between the two BLOCK_SUCESS texts.
            if (PromptMessages.IsDemoVersion)
            {
                Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.BLOCK_SUCESS + CheckHowManyDaysLeft().ToString() + PromptMessages.BLOCK_SUCESS_DEMO, Choice.OK);
            }
            else
            {
                Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.BLOCK_SUCESS_FULL, Choice.OK);
            }
            i++;
        }


        //TO CHECK HOW MANY DAYS ARE LEFT
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public int CheckHowManyDaysLeft()
        {
            // Returns the demo days left by decrypting the stored date, adding seven days and
            // taking the whole days until then plus one. It returns 0 when not in demo mode, when
            // the database file or a row is missing, or when decryption or parsing throws.
            bool Status = false;
            try
            {
                DateTime now = DateTime.Now;
                string StringDate = now.ToString();
                DateTime Decripted_Val = new DateTime();
                UserContext context = new UserContext();
                if (File.Exists(PromptMessages.DATABASE_FILE))
                {
                    // FirstOrDefault takes the first row whose stored Date_Time text differs from
                    // the plain current-time string, or null when there is none.
                    UserRegistrationInfo Encrypted_Date_Val = context.User.Where(a => a.Date_Time != StringDate).FirstOrDefault();
                    if (PromptMessages.IsDemoVersion && Encrypted_Date_Val != null)
                    {
                        string DateVal = Encrypted_Date_Val.Date_Time;
                        string Decrypted_val = AES_Decrypt(DateVal, DefaultPass);
                        // Convert.ToDateTime parses with the current culture, as DateTime.ToString
                        // formatted it at save time. A parse failure is caught below and gives 0.
                        DateTime Decripted_Value = Convert.ToDateTime(Decrypted_val);
                        DateTime val = Decripted_Value.AddDays(7);
                        DateTime New_Time = DateTime.Now;
                        // Example: a date saved 3 days 2 hours ago gives 3 days 22 hours until the
                        // deadline, .Days is 3, and the result is 4. TimeSpan.Days truncates
                        // toward zero, so a deadline passed by under a day still gives 1.
                        int Remaining_Date = ((val - New_Time).Days) + 1;
                        return Remaining_Date;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Not Able To Update The Date Value:" + ex);
            }
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // Only percentages other than 100 do anything, and then only marshal an empty delegate
            // onto the GIF's thread when called off it, so the display does not change.
            if (e.ProgressPercentage == 100)
            {

            }
            else
            {
                if (Gif_Picturebox.InvokeRequired)
                {
                    Gif_Picturebox.Invoke(new MethodInvoker(delegate { }));
                }
            }
        }
        //***************FULL BLOCK BUTTON*************

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void btnBlock_Click(object sender, EventArgs e)
        {
            // Runs pre-checks: a non-empty allow list when Allow Specific USB is ticked, a valid
            // system date, and Check7Days. It then shows the ValidationPrompt dialog; only when
            // the dialog reports MasterPass_Status, IsFormClosing and Checkstatus does it start
            // the background block and, in demo mode, record the trial.
            try
            {
                if (checkBox_Allow_Specific_USB.Checked == true && listBox_ListOfUSB.Items.Count == 0)
                {
                    Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.ALLOW_BLOCK_CLICK, Choice.OK);
                    return;
                }

                // isSystemDateWrong returning true and Check7Days returning true both stop here
                // with the same INVALID_DATE message.
                if (isSystemDateWrong())
                {
                    Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.INVALID_DATE, Choice.OK);
                    return;
                }

                bool IsTimeOver = Check7Days();
                if (IsTimeOver)
                {
                    Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.INVALID_DATE, Choice.OK);
                    return;
                }

                UserContext db_me = new UserContext();
                m_objLogFile.Error("Form.USBBlocker Load():");
                ValidationPrompt frm = new ValidationPrompt();
                // ShowDialog blocks until the prompt closes, and its flags are read only after
                // that.
                frm.ShowDialog();
                if (frm.MasterPass_Status && frm.IsFormClosing)
                {
                    if (frm.Checkstatus)
                    {
                        try
                        {
                            // A failure to open the shared connection is caught by the inner catch
                            // and logged, so the block does not start.
                            sqlite_conn.Open();

                            // Encrypts the same default DateTime text that registration stores.
                            // CheckUser is therefore found only while the row still holds its
                            // registration value, before a demo block rewrites it, and only if
                            // AES_Encrypt gives identical output for identical input.
                            DateTime NowTime1 = new DateTime();
                            string DateValue3 = NowTime1.ToString();
                            string Encrypted_Date_Is = AES_Encrypt(DateValue3, DefaultPass);
                            UserRegistrationInfo CheckUser = db_me.User.Where(a => a.Date_Time == Encrypted_Date_Is).FirstOrDefault();
                            if (PromptMessages.IsDemoVersion && CheckUser != null)
                            {
                                // In demo mode, a row still holding its registration value plus an
                                // existing marker key under HKLM counts as a repeated trial and is
                                // refused before anything is blocked.
                                RegistryKey Check = Registry.LocalMachine.OpenSubKey("SoftWare\\ScanOutConfig");
                                if (Check != null)
                                {
                                    Gif_Picturebox.Visible = false;
                                    Gif_Picturebox.Enabled = false;
                                    Gif_Picturebox.Refresh();
                                    Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.ALREADY_USED_TRIAL, Choice.OK);
                                    return;
                                }
                            }

                            // RunWorkerAsync throws if the worker is busy, so Block is disabled
                            // before starting to keep a second click from reaching it.
                            btnBlock.Enabled = false;
                            // Handlers left from an earlier block are removed first, so each runs once.
                            UnSuscribeBW();
                            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                            worker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);

                            Gif_Picturebox.Visible = true;
                            Gif_Picturebox.Enabled = true;
                            Gif_Picturebox.Refresh();
                            // RunWorkerAsync returns at once, and the code below runs on the UI
                            // thread while the block continues in the background.
                            worker.RunWorkerAsync();
                            Gif_Picturebox.Focus();

                            if (PromptMessages.IsDemoVersion && CheckUser != null)
                            {
                                try
                                {
                                    RegistryKey keyShow = Registry.LocalMachine.OpenSubKey("SoftWare\\ScanOutConfig");
                                    if (keyShow == null)
                                    {
                                        // Creating the marker key under HKLM records that a demo
                                        // block has happened on this machine.
                                        Registry.LocalMachine.CreateSubKey(@"SoftWare\ScanOutConfig");
                                    }
                                    else
                                    {
                                        // The worker is already running at this point, so
                                        // returning here only skips the date update below.
                                        Gif_Picturebox.Visible = false;
                                        Gif_Picturebox.Enabled = false;
                                        Gif_Picturebox.Refresh();
                                        Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.ALREADY_USED_TRIAL, Choice.OK);
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A registry error is logged, and the date is still saved
                                    // below.
                                    m_objLogFile.Error("The user already registried tried again" + ex.Message);
                                }

                                DateTime time = DateTime.Now;
                                string StringDate = time.ToString();
                                string Encrypted_Val = AES_Encrypt(StringDate, DefaultPass);
                                // The row's date becomes the encrypted current time. This is the
                                // start date that CheckHowManyDaysLeft and isSystemDateWrong count
                                // from, and the row no longer matches the registration lookup
                                // above.
                                CheckUser.Date_Time = Encrypted_Val;
                                m_strCurrStatus = "Your Have Successfully Blocked USB Ports";
                                db_me.SaveChanges();
                            }
                            else if (PromptMessages.IsDemoVersion && CheckUser == null)
                            {
                                // Without a matching row, the seven-day check is repeated; the
                                // block has already started either way, and only the message
                                // differs.
                                IsTimeOver = Check7Days();
                                if (IsTimeOver)
                                {
                                    Gif_Picturebox.Visible = false;
                                    Gif_Picturebox.Enabled = false;
                                    Gif_Picturebox.Refresh();
                                    Util.ShowAlert(PromptMessages.TITLE_NAME, PromptMessages.TRIAL_MODE_OVER, Choice.OK);
                                }
                                else
                                {
                                    m_strCurrStatus = "Your Have Successfully Blocked USB Ports";
                                }
                            }
                            else if (!PromptMessages.IsDemoVersion)
                            {
                                m_strCurrStatus = "Your Have Successfully Blocked USB Ports";
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("Error Verifing The Password:" + ex.Message);
                        }
                    }

                }
                // The dialog's closing flag is cleared on every path that reaches here, including
                // a rejected password.
                frm.IsFormClosing = false;
            }
            catch (Exception ex)
            {
                // Failures outside the inner try, such as in the pre-checks or the dialog, are
                // logged and the click ends without starting a block.
                m_objLogFile.Error("Form.USBBlocker Load():" + ex);
            }
        }


        //*******TO CHECK WHETHER SYSTEM DATE IS WRONG OR NOT***********

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool isSystemDateWrong()
        {
            // Returns true only in demo mode when the decrypted stored date is later than the
            // current clock, e.g. saved at noon today with the clock since set back to yesterday.
            // The registration value DateTime.MinValue cannot trigger it. A missing database file,
            // no row, non-demo mode or any decryption or parse error gives false.
            try
            {
                DateTime now = DateTime.Now;
                string StringDate = now.ToString();
                DateTime Decripted_Val = new DateTime();
                UserContext context = new UserContext();
                if (File.Exists(PromptMessages.DATABASE_FILE))
                {
                    UserRegistrationInfo Encrypted_Date_Val = context.User.Where(a => a.Date_Time != StringDate).FirstOrDefault();
                    if (PromptMessages.IsDemoVersion && Encrypted_Date_Val != null)
                    {
                        string DateVal = Encrypted_Date_Val.Date_Time;
                        string Decrypted_val = AES_Decrypt(DateVal, DefaultPass);
                        // Parsed with the current culture, as in CheckHowManyDaysLeft, so a failed
                        // parse lands in the catch and returns false.
                        DateTime Decripted_Value = Convert.ToDateTime(Decrypted_val);
                        DateTime VerifyDate = DateTime.Now;
                        if (Decripted_Value > VerifyDate)
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Not Able To Update The Date Value:" + ex);
            }
            return false;
        }

    }
}
