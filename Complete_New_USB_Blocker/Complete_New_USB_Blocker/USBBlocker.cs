/*
 * Runs the main form's start-up and tab logic. The constructor computes the state file path, sets
 * the licence-dependent title and menu, and runs the trial check. The load and tab handlers then
 * pick the tab from two inputs: whether the user is registered and the encrypted BlockUSB flag in
 * the XML state file. isBlockedPorts reads that flag by reloading the shared xmlDoc from
 * xmlFilePath and decrypting the node. Both tabs' device lists come from the stored PendriveId
 * entries through GetPendriveEntries. When none of those entries is connected, a removable-disk
 * WMI scan is matched against the device service's XML report instead. The rest covers the
 * trial-period check, registration by database-file presence, email masking and the listing of
 * local accounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using UsbBlockLibrary;
using Microsoft.Data.Sqlite;
using Complete_New_USB_Blocker.Helper;
using DataProvider;
using SysStartUpHelper;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using UIGadgets;
using log4net;
using Microsoft.Win32;
using static Complete_New_USB_Blocker.Program;
using SysFramework;
using PrinoVex;
namespace Complete_New_USB_Blocker
{
    public partial class USBBlocker : Form
    {
        #region Global Declarations

        public static string key;
        public static bool SucessfulRegistred;
        public static List<string> Usersname;
        /// <summary>
        /// Set from the constructor argument only when the licence branch does not return early, so
        /// it stays empty for an unknown activation code.
        /// </summary>
        private string m_strCurrStatus = "";
        private bool ValidEmail=false;
        private bool IsConnected = true;
        private string HintEmailCopy =null;
        public string sOTP = string.Empty;
        ConnectionOptions options;
        private string DomainName = Environment.UserDomainName, MachineName = Environment.MachineName;
        public static int RetryOTP = 0;
        /// <summary>
        /// A static logger shared by every partial file of the form and by the static helpers, so
        /// it is usable before any instance exists.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("USBBlocker");
        /// <summary>
        /// The key handed to AES_Decrypt in Check7Days to read the stored trial start date.
        /// </summary>
        public string DefaultPass = AES256.Usb_AES_Salt;
        /// <summary>
        /// One connection shared by the form. The unblock handler opens it before the password
        /// prompt and closes it on every path out, including the failure path.
        /// </summary>
        public SqliteConnection sqlite_conn = new SqliteConnection(LocalDBConnectionString.DBConnectionString);
        public static bool PreActivatedbtn = false;

        /// <summary>
        /// Static, so one copy serves every caller. decryptConfigSection fills it and
        /// GetSettingValue reads it straight after.
        /// </summary>
        public static KeyValueConfigurationCollection m_keyValueCollection = null;
        /// <summary>
        /// Its three handlers are detached in UnSuscribeBW after each unblock pass.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        public  bool Stop = false;
        public int i = 0;

        /// <summary>
        /// Supplies the connected-device strings in "name@id" form, the XML report of connected
        /// drives and registry name lookups.
        /// </summary>
        USBManager.USBManagerService ObjUSBManagerService = null;
        /// <summary>
        /// A single document reused by isBlockedPorts, Check7Days and ProcessBlockingAsync. Every
        /// LoadXmlDocument call replaces its content, so a reader sees the file as it was at its
        /// latest load.
        /// </summary>
        XmlDocument xmlDoc = null;
        /// <summary>
        /// Static and set once in the constructor. It is null when GetXMLFilePath finds no file,
        /// and every load and save of the state file goes through it.
        /// </summary>
        public static string xmlFilePath;
        #endregion

        #region Controls

        /// <summary>
        /// Controls used by the handlers across the partial files. The constructor calls
        /// InitializeComponent before touching any of them.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel_;
        private System.Windows.Forms.TabControl MainTabs;
        private System.Windows.Forms.TabPage tabBlock;
        private System.Windows.Forms.TabPage tabUnblock;
        private System.Windows.Forms.Panel panelBlock;
        private System.Windows.Forms.Label lblUnblockMessage;
        private System.Windows.Forms.Panel ImgPanel_Block;
        private System.Windows.Forms.Panel panel_Unblock;
        private System.Windows.Forms.Panel ImgPanel_Unblock;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tab_Registration;
        private System.Windows.Forms.Panel PanelRegister;
        private System.Windows.Forms.Panel UserInfoPanel;
        public System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Label lblConfirmPass_Error;
        private System.Windows.Forms.Label lbl_PassValidator;
        private System.Windows.Forms.Label lbl_ErrorEmail;
        private System.Windows.Forms.Label lblConfirm_Pass;
        private System.Windows.Forms.TextBox txtPass_Confirm;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        public System.Windows.Forms.Button btnSend_OTP;
        private System.Windows.Forms.Panel PanelOTP_Validation;
        private System.Windows.Forms.Label lblOTP;
        private System.Windows.Forms.TextBox txtOTP;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Timer Timer_OTP;
        private System.Windows.Forms.Timer Timer_OTP_1;
        private System.Windows.Forms.Label lblTimer;
        private System.Windows.Forms.Panel PassInfoPanel;
        private System.Windows.Forms.ToolTip PassToolTip;
        private System.Windows.Forms.RichTextBox DisplayPassInfo;
        private System.Windows.Forms.Panel PanelForgotPass;
        private System.Windows.Forms.TextBox txtEmailForgotten;
        private System.Windows.Forms.Label lblForgotPassEmail;
        private System.Windows.Forms.Label lbl_EmailHint;
        private System.Windows.Forms.Panel BlockInfoPanel;
        private System.Windows.Forms.Label lbl_blocking_Panel;
        private System.Windows.Forms.Panel panel_Unblocking_Info;
        private System.Windows.Forms.Label lblUnblocking_Info;
        private System.Windows.Forms.Panel panelInfoRegistration;
        private System.Windows.Forms.Label lblHeading;
        public System.Windows.Forms.Button btnBlock;
        public System.Windows.Forms.Button btnUnblock;
        public System.Windows.Forms.Button btnRegistration;
        public System.Windows.Forms.Button btnSendPass;
        private System.Windows.Forms.Panel PanelBtn;
        private System.Windows.Forms.Label lblOTP_ERROR;
        private System.Windows.Forms.Label lblError_InvalidEmail;
        private System.Windows.Forms.ToolStripDropDownButton Help;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reActivateLisenceToolStripMenuItem;
        private System.Windows.Forms.PictureBox Gif_Picturebox;
        private System.Windows.Forms.Button BTN_Allow;
        private System.Windows.Forms.ComboBox CMB_USBLISTS;
        private System.Windows.Forms.ListBox listBox_ListOfUSB;
        private System.Windows.Forms.CheckBox checkBox_Allow_Specific_USB;
        private System.Windows.Forms.CheckBox checkBox_ForgotPWD;
        private System.Windows.Forms.Button btn_Remove;
        private System.Windows.Forms.Button btn_BRemove;
        private System.Windows.Forms.CheckBox CHK_UnblockSpecific;
        private System.Windows.Forms.ListBox listBox_BlockSpecific;
        private System.Windows.Forms.Button btn_BAdd;
        private System.Windows.Forms.ComboBox cmb_BlockSpecificUSB;
        #endregion

        /// <summary>
        /// Builds the form from the launcher's status, licence type and unique code. Order matters:
        /// xmlFilePath is set before Check7Days runs, because the trial check loads and saves the
        /// state file through that path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public USBBlocker(string p_strCurrStatus,string f_LicenseType,string f_UniqueCode)
        {
            // Any exception is logged and swallowed, so the form can still be shown after a
            // partial initialisation.
            try
            {
                ObjUSBManagerService = new USBManager.USBManagerService();
                xmlDoc = new System.Xml.XmlDocument();
                // Computed once here. isBlockedPorts, LoadXmlDocument and SaveXmlDocument all read
                // this static path from then on.
                xmlFilePath = GetXMLFilePath();
                InitializeComponent();

                m_objLogFile.Error("************************* USB Blocker started! *************************");

                m_objLogFile.Debug("************************* To publish smoothly please confirm that the email-related work has been completed............ *************************");

                m_objLogFile.Error("************************* USB Blocker started! *************************");

                // License type and unique code decide the title, the trial check and the menu
                // state. The type is compared case-insensitively through ToUpper, so "demo" and
                // "DEMO" count as the same value.
                if (f_LicenseType.ToUpper() == LicenseTypeInfo.DemoVersion.ToUpper())
                {
                    // The flag is static and is read again by Check7Days and by the menu check
                    // below, so it has to be set before either runs.
                    PromptMessages.IsDemoVersion = true;
                    Text = "Complete! New USB Blocker V10.0 - Trial Version";
                    // The returned expiry flag is not used here. On expiry, Check7Days itself
                    // switches blocking off and clears the allowed list in the state file.
                    Check7Days();
                }
                else if (f_LicenseType.ToUpper() == LicenseTypeInfo.FullProduct.ToUpper())
                {
                    PromptMessages.IsDemoVersion = false;
                    Text = "Complete! New USB Blocker V10.0 - Subscribed Version";
                    // A normal activation needs no change here; the common check below decides the
                    // menu for it.
                    if (f_UniqueCode == LicenseTypeInfo.NormalActivation)
                    {

                    }
                    else if (f_UniqueCode == LicenseTypeInfo.PreActivation)
                    {
                        //************** If the system is PRE-ACTIVATED we should disable the More License option from the ToolsStrip. **************
                        reActivateLisenceToolStripMenuItem.Enabled = false;
                        // The static flag is read by the licence-menu condition below, which then
                        // keeps the menu disabled.
                        PreActivatedbtn = true;

                    }
                    else
                    {
                        // An unknown activation code leaves the constructor here. The menu state,
                        // m_strCurrStatus and LoadUsers below are then skipped.
                        return;
                    }

                }

                // The license-manager menu is enabled only for a full product that is not
                // pre-activated and whose license file sits in a LicenseKeys folder beside the
                // executable. Every other case disables it, including the trial, whose flag was
                // set above.
                if (!PromptMessages.IsDemoVersion && File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+ "\\LicenseKeys\\SysUSBBlocker.json") && !PreActivatedbtn)
                {
                    reActivateLisenceToolStripMenuItem.Enabled = true;
                }
                else
                {
                    reActivateLisenceToolStripMenuItem.Enabled = false;
                }
                // Reached for the trial, for a full product with a known activation code, and for
                // a licence type that matches neither value.
                m_strCurrStatus = p_strCurrStatus;
                // The returned user list is not stored anywhere.
                LoadUsers();
                ObjUSBManagerService = new USBManager.USBManagerService();
            }
            catch (Exception exp)
            {
                USBBlocker.m_objLogFile.Error("USBBlocker() -- Method : " + exp.Message);
                USBBlocker.m_objLogFile.Error("USBBlocker() -- Method : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// Builds CommonApplicationData\AppDirname\ProductName\LicenseKeys\SysUSBBlocker.json and
        /// returns it only if that file exists. Both name parts must be non-empty. For example,
        /// with AppDirname "A" and product "P" on a usual install, the path is
        /// C:\ProgramData\A\P\LicenseKeys\SysUSBBlocker.json. A missing part, a missing file or any
        /// exception gives null after logging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetXMLFilePath()
        {
            if (string.IsNullOrEmpty(Complete_New_USB_Blocker.Helper.UserInput.AppDirname) || string.IsNullOrEmpty(Complete_New_USB_Blocker.Helper.UserInput.m_StrProductName))
            {
                USBBlocker.m_objLogFile.Error("Either appDirName or productName is null!");
                return null;
            }
            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string sFullpath = Path.Combine(sPath, Complete_New_USB_Blocker.Helper.UserInput.AppDirname, Complete_New_USB_Blocker.Helper.UserInput.m_StrProductName, "LicenseKeys", "SysUSBBlocker.json");

            try
            {
                if (File.Exists(sFullpath))
                {
                    USBBlocker.m_objLogFile.Error("Returning file path :" + sFullpath);
                    return sFullpath;
                }
                else
                {
                    USBBlocker.m_objLogFile.Error("Returning null as file don't exists at the expected location.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                USBBlocker.m_objLogFile.Error("Exception =>" + ex.Message);
                return null;
            }


        }


        /// <summary>
        /// Returns true only for a trial whose stored start date is more than seven days old, and
        /// in that case also turns blocking off in the state file. It returns false when the
        /// product is not a trial, when LicenseKeys.cs is absent from the current working
        /// directory, when no matching User row exists, and when any step throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Check7Days()
        {
            bool IsExpired = false;
            try
            {
                string StringDate = DateTime.Now.ToString();
                DateTime Current_Date = DateTime.Now;
                // default(DateTime) is the marker for an unset date in the comparison below.
                DateTime DateResult = new DateTime();

                UserContext _objUser = new UserContext();
                if (File.Exists("LicenseKeys.cs"))
                {
                    // Takes the first User row whose stored Date_Time differs from the current
                    // time string. That stored value is AES-encrypted with DefaultPass and is
                    // decrypted below.
                    var UserData1 = _objUser.User.FirstOrDefault(a => a.Date_Time != StringDate);

                    if (PromptMessages.IsDemoVersion)
                    {
                        if (UserData1 != null)
                        {
                            string CheckVersion_YSNO = null;

                            CheckVersion_YSNO = (PromptMessages.IsDemoVersion) ? "Trial" : LicenseTypeInfo.FullProduct;

                            string DateStr = UserData1.Date_Time;
                            // The stored text is decrypted with DefaultPass and then parsed by
                            // Convert.ToDateTime, which uses the current culture's date format.
                            string DateStr1 = AES_Decrypt(DateStr, DefaultPass);
                            DateTime ConvertedDate = System.Convert.ToDateTime(DateStr1);
                            // The trial lasts seven days from the stored date. For example, a
                            // stored time of 1 March 10:00 gives expiry once the current time
                            // passes 8 March 10:00.
                            DateTime DateAfterConvert = ConvertedDate.AddDays(7);

                            // A decrypted date equal to default(DateTime), 01/01/0001 00:00, is
                            // treated as not expired.
                            if (ConvertedDate == DateResult)
                            {
                                return IsExpired;
                            }
                            else
                            {
                                if (Current_Date > DateAfterConvert)
                                {
                                    // The shared xmlDoc is reloaded so that the flag read next
                                    // reflects the file at this moment.
                                    LoadXmlDocument(xmlDoc);
                                    //******** Get the Block USB Node. ********
                                    System.Xml.XmlNode node = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");

                                    string bool_Value = DecryptString(node.FirstChild.Value.ToString(), FixedData.keyString);
                                    // Blocking is switched off only if the decrypted BlockUSB flag
                                    // is "true". The flag is written back encrypted with the same
                                    // keyString, so isBlockedPorts can still read it. The allowed
                                    // pendrive list is cleared before saving, so both changes go
                                    // out in one save.
                                    if (Convert.ToBoolean(bool_Value))
                                    {
                                        string Encrypted_bool_Value = EncryptString("false", FixedData.keyString);

                                        //******** Set Block USB Value to False. ********
                                        node.FirstChild.Value = Encrypted_bool_Value;

                                        // RemoveAllPendrives removes the nodes before it reaches
                                        // its first await, so they are already gone when the save
                                        // on the next line runs.
                                        RemoveAllPendrives(xmlDoc);

                                        // Not awaited, but SaveXmlDocument contains no await. Its
                                        // body therefore runs to the end before this call returns.
                                        SaveXmlDocument(xmlDoc);
                                    }

                                    // The result is expired whenever the period has passed, even
                                    // when blocking was already off.
                                    IsExpired = true;

                                }
                                else
                                {
                                    IsExpired = false;
                                }
                            }

                        }
                    }
                }

                return IsExpired;

            }
            catch (Exception ExceptionObj)
            {
                m_objLogFile.Error("Check7Days ==> " + ExceptionObj);
                return IsExpired;
            }

        }

        /// <summary>
        /// Reverses ProtectData with the same LocalMachine scope and no entropy, so only data
        /// protected on this machine can be decrypted. On failure it logs the error and makes the
        /// same call once more; if that call throws too, the exception reaches the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] UnprotectData(byte[] data)
        {
            try
            {
                return ProtectedData.Unprotect(data, null, DataProtectionScope.LocalMachine);
            }
            catch (Exception ObjEx)
            {
                m_objLogFile.Error("UnprotectData :" + ObjEx.Message);
                m_objLogFile.Error("UnprotectData ==>" + ObjEx.StackTrace);
                return ProtectedData.Unprotect(data, null, DataProtectionScope.LocalMachine);
            }
        }

        /// <summary>
        /// Registration is judged only by whether the database file named in PromptMessages exists.
        /// Its content is not checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsAlreadyRegistred()
        {
            try
            {
                return File.Exists(PromptMessages.DATABASE_FILE);
            }
            catch (Exception ObjEx)
            {
                m_objLogFile.Error("Error Checking Registration ==>" + ObjEx.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the EmailAdd of the last row read from Email_Logs, or null when the table is
        /// empty or any step fails. The address comes back as stored, without masking; EmailHint
        /// does the masking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string MaskEmail()
        {
            string maskedEmail = null;
            try
            {
                SqliteConnection sqlite_Conn;
                sqlite_Conn = new SqliteConnection(LocalDBConnectionString.DBConnectionString);
                sqlite_Conn.Open();
                SqliteDataReader sqlite_datareader; SqliteCommand sqlite_cmd = sqlite_Conn.CreateCommand();
                sqlite_cmd.CommandText = "SELECT EmailAdd FROM Email_Logs";
                sqlite_datareader = sqlite_cmd.ExecuteReader();

                // Each row overwrites the one before, so only the last row read is kept. Without
                // ORDER BY, SQLite decides which row comes last.
                while (sqlite_datareader.Read())
                {
                    maskedEmail = sqlite_datareader.GetString(0);
                }
                return maskedEmail;
            }
            catch (Exception ExObj)
            {
                m_objLogFile.Error("Error Getting EmailAdd" + ExObj.Message);
                maskedEmail = null;
                return null;
            }
        }

        /// <summary>
        /// Lists local accounts through the WinNT directory provider for this machine. Only
        /// children whose schema class is User are kept, so groups and other entries are skipped.
        /// Nothing here catches errors, so a directory failure reaches the constructor's catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> LoadUsers()
        {
            string MachineName = Environment.MachineName;

            List<string> UserNames = new List<string>();
            string path = string.Format(@"WinNT://{0}", MachineName);
            using (DirectoryEntry AD = new DirectoryEntry(path))
                foreach (DirectoryEntry child in AD.Children)
                    if (child.SchemaClassName == "User")
                        UserNames.Add(child.Name);
            return UserNames;
        }

        /// <summary>
        /// Runs on every tab change, including the changes it makes itself. It reads the block
        /// state and the registration once at entry and forces an unregistered user onto the
        /// registration tab. It then refreshes the device lists of the selected tab and finally
        /// moves to the tab that matches the block state: unblock when ports are blocked, block
        /// otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainTabs_Selected(object sender, TabControlEventArgs e)
        {
            // True only when the decrypted BlockUSB flag reads as true. A load or decrypt failure
            // counts as unblocked.
            bool isUnblock = isBlockedPorts();

            bool registered = IsAlreadyRegistred();

            if (registered)
            {
                // On a registered install the registration tab works as "Forgot Password". It
                // hides the block buttons and shows the stored address.
                if (registered && MainTabs.SelectedTab == tab_Registration)
                {
                    btnBlock.Enabled = false;
                    btnUnblock.Enabled = false;
                    string email = YourEmailIs();
                    btnSendPass.Visible = true;
                    UserInfoPanel.Visible = false;
                    PanelForgotPass.Visible = true;
                    btnRegistration.Visible = false;
                    btnBlock.Visible = false;
                    btnUnblock.Visible = false;
                    lbl_EmailHint.Text = "We've sent password to : " + email;
                }

                // On a registered install, registration cannot be started again from any tab.
                btnRegistration.Enabled = false;

            }

            if (MainTabs.SelectedTab == tabBlock && (!registered))
            {
                btnRegistration.Visible = false;
                // Setting SelectedTab from inside this handler raises Selected again, so this
                // method re-enters with the new tab.
                MainTabs.SelectedTab = tab_Registration;
                btnRegistration.Show();
            }
            else if (MainTabs.SelectedTab == tabUnblock && (!registered))
            {
                MainTabs.SelectedTab = tab_Registration;
                btnRegistration.Show();

            }


            // Neither the list refresh nor the post-blocking pass is awaited. The post pass
            // gathers devices on a pool thread and adds them to the combo box later through
            // BeginInvoke.
            if (MainTabs.SelectedTab == tabBlock)
            {
                btnRegistration.Visible = false;
                btnSendPass.Visible = false;
                btnBlock.Visible = true;
                btnBlock.Enabled = true;
                ImgPanel_Block.Visible = true;
                btnUnblock.Hide();
                GetAllCONNECTEDUSBBlock();
                // The post pass ends with ClearControlsForBlock, which unticks the allow option
                // and empties its list. Choices made before switching tabs are therefore lost.
                StartPostBlockingOperation();
            }
            else if (MainTabs.SelectedTab == tabUnblock)
            {
                btnUnblock.Enabled = true;
                btnUnblock.Visible = true;
                btnBlock.Hide();
                btnSendPass.Hide();
                ImgPanel_Unblock.Visible = true;
                GetAllCONNECTEDUSBUnblock();
                // After adding devices and resetting the unblock controls, this pass also detaches
                // the background worker's handlers.
                StartPostUnblockingOperation();
            }

            // This follows the tab redirect above. isUnblock was read before any redirect, so it
            // reflects the block state at entry.
            if (!isUnblock && MainTabs.SelectedTab == tabBlock)
            {
                MainTabs.SelectedTab = tabBlock;
                btnBlock.Enabled = true;
                btnBlock.Visible = true;
                ImgPanel_Block.Visible = true;
                btnUnblock.Visible = false;
            }
            else if (isUnblock && MainTabs.SelectedTab == tabBlock)
            {
                // Blocked ports redirect the block tab to the unblock tab. The assignment raises
                // Selected again, so the handler re-runs for tabUnblock before the lines below
                // complete.
                MainTabs.SelectedTab = tabUnblock;
                btnUnblock.Enabled = true;
                btnBlock.Visible = false;
                btnUnblock.Visible = true;
                ImgPanel_Unblock.Visible = true;
                GetAllCONNECTEDUSBUnblock();
            }
            else if (!isUnblock && MainTabs.SelectedTab == tabUnblock)
            {
                // Unblocked ports redirect the unblock tab back to the block tab, with the same
                // re-entry into this handler.
                MainTabs.SelectedTab = tabBlock;
                btnBlock.Enabled = true;
                btnBlock.Visible = true;
                btnUnblock.Visible = false;
                ImgPanel_Block.Visible = true;
                GetAllCONNECTEDUSBBlock();

            }
        }

        /// <summary>
        /// Does nothing when the allow option is already unticked. Otherwise it unticks the option,
        /// empties the allow list and clears the combo selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearControlsForBlock()
        {
            if (checkBox_Allow_Specific_USB.Checked)
            {
                checkBox_Allow_Specific_USB.Checked = false;

                listBox_ListOfUSB.Items.Clear();

                CMB_USBLISTS.SelectedItem = null;
            }
        }

        /// <summary>
        /// Fills the unblock tab. With the specific option off, entries go into the list box; with
        /// it on, they go into the combo box for picking. It adds the stored entries that were
        /// allowed at the last block and are not connected now, then the stored entries that are
        /// connected. Only when no stored entry is connected does it scan removable disks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async void GetAllCONNECTEDUSBUnblock()
        {


            List<string> WhitelistedUSBS = new List<string>();
            List<string> AlreadyUnblockedUSBS = new List<string>();

            try
            {
                // The list is filled anew at each call, so a tab switch does not list a device twice.
                if (!CHK_UnblockSpecific.Checked)
                {
                    listBox_BlockSpecific.Items.Clear();
                }
                else
                {
                    cmb_BlockSpecificUSB.Items.Clear();
                }
                // Empty unless the ports are currently blocked, because GetPendriveEntries returns
                // nothing for a flag that does not match.
                AlreadyUnblockedUSBS = await GetUnblockedUsbs();

                if (AlreadyUnblockedUSBS.Count > 0)
                {
                    AlreadyUnblockedUSBS.ForEach(x =>
                    {
                        if (!CHK_UnblockSpecific.Checked)
                        {
                            listBox_BlockSpecific.Items.Add(x);
                        }
                        else
                        {
                            cmb_BlockSpecificUSB.Items.Add(x);
                        }
                    });
                }

                WhitelistedUSBS = await GetAllWhiteListedUSBs();

                if (WhitelistedUSBS.Count > 0)
                {
                    foreach (string x in WhitelistedUSBS)
                    {
                        if (!CHK_UnblockSpecific.Checked)
                        {
                            listBox_BlockSpecific.Items.Add(x);
                        }
                        else
                        {
                            cmb_BlockSpecificUSB.Items.Add(x);
                        }
                    }
                }
                else
                {
                    // The connected-device scan runs only when no whitelisted device exists.
                    var usbs = await ObjUSBManagerService.GetConnectedUSBS();

                    // The service's report is an XML string deserialised into MyClassList. The
                    // scan below uses each item's DriveLetter, DeviceID and ModelNumber.
                    var serializer = new XmlSerializer(typeof(MyClassList));
                    MyClassList result;

                    using (TextReader reader = new StringReader(usbs))
                    {
                        result = (MyClassList)serializer.Deserialize(reader);
                    }


                    // DriveType=2 selects removable logical disks. A device is matched when the
                    // WMI DeviceID, for example "E:", contains its upper-cased drive letter. A
                    // volume without a label gets a fixed placeholder name.
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_LogicalDisk where DriveType=2");
                    ManagementObjectCollection removableDisks = searcher.Get();
                    string driveLetter = string.Empty;

                    List<XmlData> usbProducts = new List<XmlData>();


                    foreach (ManagementObject objDisk in removableDisks)
                    {
                        driveLetter = objDisk["DeviceID"].ToString();

                        string labelName = objDisk["VolumeName"] == null ? "USB dirve" : objDisk["VolumeName"].ToString();

                        foreach (var itemlist in result.MyClass)
                        {
                            if (driveLetter.Contains(itemlist.DriveLetter.ToUpper()))
                            {
                                // DeviceID is overwritten with the volume label; only ModelNumber
                                // is displayed afterwards.
                                itemlist.DeviceID = labelName;

                                usbProducts.Add(itemlist);
                            }
                        }
                    }


                    if (usbProducts.Count > 0)
                    {
                        foreach (var usb in usbProducts)
                        {
                            // Scan results always go to the list box, whether or not the specific
                            // option is ticked.
                            listBox_BlockSpecific.Items.Add(usb.ModelNumber);
                        }

                    }
                }



            }
            catch (Exception ObjEx)
            {
                m_objLogFile.Error("GetAllCONNECTEDUSBUnblock :" + ObjEx.Message);
                m_objLogFile.Error("GetAllCONNECTEDUSBUnblock ==>" + ObjEx.StackTrace);
            }


        }

        /// <summary>
        /// Follows the same flow as GetAllCONNECTEDUSBUnblock for the block tab. It adds stored
        /// entries kept blocked at the last unblock, then the stored entries now connected. A
        /// removable-disk scan runs only when none of the stored entries is connected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async void GetAllCONNECTEDUSBBlock()
        {

            try
            {
                List<string> WhitelistedUSBS = new List<string>();
                List<string> AlreadyBlockedUSBS = new List<string>();

                // The list is filled anew at each call, so a tab switch does not list a device twice.
                if (!checkBox_Allow_Specific_USB.Checked)
                {
                    listBox_ListOfUSB.Items.Clear();
                }
                else
                {
                    CMB_USBLISTS.Items.Clear();
                }
                // Empty unless the ports are currently unblocked, because GetPendriveEntries
                // returns nothing for a flag that does not match.
                AlreadyBlockedUSBS = await GetAllAlreadyBlockedUSBs();

                if (AlreadyBlockedUSBS.Count > 0)
                {
                    AlreadyBlockedUSBS.ForEach(x =>
                    {
                        if (!checkBox_Allow_Specific_USB.Checked)
                        {
                            listBox_ListOfUSB.Items.Add(x);
                        }
                        else
                        {
                            CMB_USBLISTS.Items.Add(x);
                        }
                    });
                }


                WhitelistedUSBS = await GetAllWhiteListedUSBs();

                if (WhitelistedUSBS.Count > 0)
                {
                    foreach (string x in WhitelistedUSBS)
                    {
                        if (!checkBox_Allow_Specific_USB.Checked)
                        {
                            listBox_ListOfUSB.Items.Add(x);
                        }
                        else
                        {
                            CMB_USBLISTS.Items.Add(x);
                        }
                    };
                }
                else
                {
                    var usbs = await ObjUSBManagerService.GetConnectedUSBS();

                    var serializer = new XmlSerializer(typeof(MyClassList));
                    MyClassList result;

                    using (TextReader reader = new StringReader(usbs))
                    {
                        result = (MyClassList)serializer.Deserialize(reader);
                    }

                    List<XmlData> usbProducts = new List<XmlData>();

                    ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_LogicalDisk where DriveType=2");
                    ManagementObjectCollection removableDisks = searcher.Get();
                    string driveLetter = string.Empty;
                    foreach (ManagementObject objDisk in removableDisks)
                    {
                        driveLetter = objDisk["DeviceID"].ToString();

                        string labelName = objDisk["VolumeName"] == null ? "USB dirve" : objDisk["VolumeName"].ToString();
                        foreach (var itemlist in result.MyClass)
                        {
                            if (driveLetter.Contains(itemlist.DriveLetter.ToUpper()))
                            {
                                itemlist.DeviceID = labelName;

                                usbProducts.Add(itemlist);
                            }
                        }
                    }

                    if (usbProducts.Count > 0)
                    {

                        foreach (var usb in usbProducts)
                        {
                            // Scan results always go to the list box, whether or not the allow
                            // option is ticked.
                            listBox_ListOfUSB.Items.Add(usb.ModelNumber);
                        }

                    }
                }


            }
            catch (Exception ObjEx)
            {
                m_objLogFile.Error("GetAllCONNECTEDUSBBlock :" + ObjEx.Message);
                m_objLogFile.Error("GetAllCONNECTEDUSBBlock ==> " + ObjEx.StackTrace);
            }
        }

        /// <summary>
        /// The stored PendriveId entries whose device is connected now, as GetAllUSBDevices lists them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Task<List<string>> GetAllWhiteListedUSBs()
        {
            return Task.FromResult(GetPendriveEntries(true, false));
        }

        /// <summary>
        /// The stored entries not connected now while the ports are unblocked: kept blocked at the last unblock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Task<List<string>> GetAllAlreadyBlockedUSBs()
        {
            return Task.FromResult(GetPendriveEntries(false, false));
        }

        /// <summary>
        /// The stored entries not connected now while the ports are blocked: allowed at the last block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Task<List<string>> GetUnblockedUsbs()
        {
            return Task.FromResult(GetPendriveEntries(false, true));
        }

        /// <summary>
        /// Reads the state file's PendriveId entries as "name@id": the connected ones, or else the others
        /// while the block flag equals blocked.
        /// </summary>
        private List<string> GetPendriveEntries(bool connected, bool blocked)
        {
            List<string> entries = new List<string>();
            // Connected entries are returned whatever the flag. The other kind is returned only
            // when the flag matches. For example, GetUnblockedUsbs passes blocked true, so with
            // ports unblocked it gets an empty list without reading the file.
            if (!connected && isBlockedPorts() != blocked)
            {
                return entries;
            }
            // Each device string has the form "name@id", where the ID is the text after the first
            // '@'.
            List<string> usbDevices = ObjUSBManagerService.GetAllUSBDevices();
            XmlDocument stateDoc = new XmlDocument();
            LoadXmlDocument(stateDoc);
            foreach (XmlNode node in stateDoc.SelectNodes("/USBBlocker/PendriveId"))
            {
                // Entries are stored as Base64 of DPAPI-protected UTF-8 text, the reverse of
                // AddPendriveId. An entry that cannot be decoded or unprotected throws out of this
                // method.
                string pendriveId = Encoding.UTF8.GetString(UnprotectData(Convert.FromBase64String(node.InnerText)));
                // IDs are matched by exact equality. For a device string without '@', IndexOf
                // gives -1, Substring(0) returns the whole string, and that whole string is
                // compared.
                string device = usbDevices.FirstOrDefault(x => x.Substring(x.IndexOf('@') + 1) == pendriveId);
                if (connected && device != null)
                {
                    entries.Add(device);
                }
                else if (!connected && device == null)
                {
                    // The registry lookup uses the ID's text after the last backslash, so "A\B\C"
                    // looks up "C". The entry is then shown as that name, '@' and the full ID.
                    entries.Add(ObjUSBManagerService.GetUSBNameFromRegistry(pendriveId.Substring(pendriveId.LastIndexOf('\\') + 1)) + "@" + pendriveId);
                }
            }
            return entries;
        }

        /// <summary>
        /// Does nothing when the specific option is already unticked. Otherwise it unticks the
        /// option, empties the block list and clears the combo selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearControlsForUnBlock()
        {
            if (CHK_UnblockSpecific.Checked)
            {
                CHK_UnblockSpecific.Checked = false;

                listBox_BlockSpecific.Items.Clear();

                cmb_BlockSpecificUSB.SelectedItem = null;
            }
        }

        /// <summary>
        /// Removing a handler that was never added leaves the event unchanged, so this can safely
        /// run after every unblock pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnSuscribeBW()
        {
            worker.DoWork -= new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            worker.ProgressChanged -= new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
        }

        /// <summary>
        /// Reloads the shared xmlDoc on each call and decrypts the first child of BlockUSB with the
        /// fixed key. A missing node, a failed load or decrypt, or a parse error reads as false.
        /// Convert.ToBoolean ignores case, so both the "False" written by unblocking and the
        /// "false" written by Check7Days read as false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool isBlockedPorts()
        {
            try
            {
                LoadXmlDocument(xmlDoc);
                //******** Get the Block USB Node. ********
                System.Xml.XmlNode node = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");

                if (node != null)
                {
                    return Convert.ToBoolean(DecryptString(node.FirstChild.Value, FixedData.keyString));
                }

                return false;

            }
            catch (Exception e)
            {
                m_objLogFile.Error("GetAllAlreadyBlockedUSBs " + e.ToString());
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadXmlDocument(System.Xml.XmlDocument xmlDoc)
        {
            // Makes up to three immediate load attempts and retries only on IOException, such as
            // the file being locked by another writer. After the third failure the document keeps
            // its previous content. Other exceptions reach the caller.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    xmlDoc.Load(xmlFilePath);
                    break;
                }
                catch (System.IO.IOException ex)
                {
                    m_objLogFile.Error("try :" + i + ex);
                    if ((i < (3 - 1)))
                    {
                        continue;
                    }
                    return;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string EmailHint(string EmailAddress)
        {
            string pattern = @"(?<=[\w]{1})[\w-\._\+%]*(?=[\w]{1}@)";
            return Regex.Replace(EmailAddress, pattern, m => new string('*', m.Length));
        }

        /// <summary>
        /// Chooses the start tab from the registration state and the block flag. Assigning
        /// SelectedTab raises MainTabs_Selected, which refreshes that tab's device lists. Each
        /// isBlockedPorts call here reloads the state file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void USBBlocker_Load(object sender, EventArgs e)
        {
            try
            {

          
            DisplayPassInfo.Hide();

            // A registered install opens on the tab matching the stored block state. An
            // unregistered one opens on registration with only the registration button visible.
            bool registered = IsAlreadyRegistred();

            lbl_EmailHint.Visible = true;

            string email = "";

            if (registered)
            {
                tab_Registration.Text = "Forgot Password";
                lblHeading.Text = "Forgot Password";

                btnRegistration.Visible = false;

                if (!isBlockedPorts())
                {
                    MainTabs.SelectedTab = tabBlock;
                    btnBlock.Enabled = true;
                }
                else if (isBlockedPorts())
                {
                    MainTabs.SelectedTab = tabUnblock;
                }
            }

            if (!registered)
            {
                btnRegistration.Visible = true;
                btnSendPass.Visible = false;
                btnUnblock.Visible = false;
                btnBlock.Visible = false;
            }

            if (registered && isBlockedPorts())
            {
                MainTabs.SelectedTab = tabUnblock;
                btnUnblock.Visible = true;
            }
            else if (registered && !isBlockedPorts())
            {
                MainTabs.SelectedTab = tabBlock;
                btnBlock.Visible = true;
            }
            else
            {
                if (!registered)
                {
                    MainTabs.SelectedTab = tab_Registration;
                }

            }

            // The password confirmation controls start hidden, whatever the registration state.
            btnValidate.Visible = false;
            lblConfirm_Pass.Visible = false;
            PassInfoPanel.Visible = false;
            txtPass_Confirm.Visible = false;
            
            txtEmail.Focus();
            }
            catch (Exception ObjEx)
            {
                m_objLogFile.Error("USBBlocker_Load() :" + ObjEx);
            }
        }

        /// <summary>
        /// Each repaint shows the registration button again while the registration panel is
        /// visible, which overrides any hiding done elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (PanelRegister.Visible)
            {
                btnRegistration.Visible = true;
            }
        }
    }
}
