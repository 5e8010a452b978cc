/*
 * Shows a dialog that asks for two passwords and lets the caller read whether both matched. The OK
 * click handler does all the checking. It validates the first box as the current Windows user's
 * password against the local machine account store through IsValid. It compares the second box
 * with a value read from SQLite by CheckPassInDB and decrypted through a USBBlocker instance. A
 * failed check clears that box, shows an alert and sets Checkstatus false. Success sets
 * MasterPass_Status and closes the form, and the attached FormClosing handler sets IsFormClosing
 * on every close.
 */
using System;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using log4net;
using PrinoVex.Gadgets;

namespace Complete_New_USB_Blocker
{
    /// <summary>
    /// Dialog that needs both the current Windows user's password and the stored master password;
    /// on success it sets MasterPass_Status and hides itself.
    /// </summary>
    public class ValidationPrompt : Form
    {
        public static string DefaultPass = "<DEFAULT_PASS>";
        static private string strCurrentStatus = "";
        /// <summary>
        /// Starts true, is set back to true at the start of each checked attempt, and turns false
        /// only when one of the two passwords is wrong; empty-field alerts and exceptions leave it
        /// unchanged.
        /// </summary>
        public bool Checkstatus=true;
        public bool CheckClose=false;
        /// <summary>
        /// Set on any close, including the Close after a successful check, so it alone does not
        /// tell success from a cancelled prompt.
        /// </summary>
        public bool IsFormClosing = false;
        /// <summary>
        /// Becomes true only after both passwords match; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool MasterPass_Status = false;
        string userName1 = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
        string userName = Environment.UserName;
        static string domain = Environment.UserDomainName;
        string Domainn = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
        public static ILog m_objLogFile = LogManager.GetLogger("ValidationPrompt");

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel PanelBtn;
        public System.Windows.Forms.Button btnCheckPass;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMasterPass;
        private System.Windows.Forms.TextBox txtMachine_Pass;
        private System.Windows.Forms.Label lbl_MachinePass;
        private System.Windows.Forms.TextBox txtValidationPass;

        public ValidationPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks against the local machine's account store, not a domain; any exception counts as
        /// invalid credentials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(string Uname, string Upass)
        {
            try
            {
                // create a "principal context" - e.g. your domain (could be machine, too)
                PrincipalContext pc = new PrincipalContext(ContextType.Machine);
                // validate the credentials
                return pc.ValidateCredentials(Uname, Upass);
            }
            catch (Exception ex)
            {
                // The whole exception, stack trace included, is logged, and the false result means
                // the caller shows the same wrong-password alert as for a bad password.
                m_objLogFile.Error("Credential : " + ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCheckPass_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty fields are rejected before any credential check or database read.
                if (txtMachine_Pass.Text == "")
                {
                    // The machine password is checked for emptiness before the master password, so
                    // with both boxes empty only this alert appears.
                    Util.ShowAlert("Warning", "Please enter Password.", Choice.OK);
                    return;
                }


                if (txtValidationPass.Text == "")
                {
                    Util.ShowAlert("Warning", "Please enter Master Password.", Choice.OK);
                    return;
                }

                // Resetting here keeps a failure from an earlier attempt from carrying into this
                // one.
                Checkstatus = true;
                string current_status = null;
                string Pro_Status = "Welcome to USB Blocker";  //default is blocker
                // The demo flag only picks which status string goes to the USBBlocker constructor;
                // the password comparison is the same either way.
                if (PromptMessages.IsDemoVersion)
                    current_status = PromptMessages.Constants.Demo_Validation;
                else
                    current_status = PromptMessages.Constants.Full_Validation;


                // This instance supplies AES_Decrypt and its DefaultPass key for the stored master
                // password; the handler never shows it.
                USBBlocker usbblocker_Dlg = new USBBlocker(strCurrentStatus, current_status,Pro_Status);
                // The identity name is passed unchanged to IsValid as the user name.
                System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();

                // Both lookups run before either result is checked, so the database read and
                // decrypt happen even when the Windows password is wrong.
                bool checkCredential = IsValid(user.Name, txtMachine_Pass.Text);
                m_objLogFile.Error("Machine Password Credential : " + checkCredential.ToString());
                // CheckPassInDB returns null when the read fails or finds no row; decryption uses
                // the key held by the USBBlocker instance.
                string encryptedPass = CheckPassInDB();
                // An exception from the database read or this decrypt ends the attempt in the
                // catch below, before either alert is shown.
                string decryptedPass = usbblocker_Dlg.AES_Decrypt(encryptedPass, usbblocker_Dlg.DefaultPass);

                // The Windows password is reported first, and only the field that failed is
                // cleared.
                if (checkCredential == false)
                {
                    txtMachine_Pass.Text = "";
                    Util.ShowAlert("Warning", "Please enter Correct Password.", Choice.OK);
                    Checkstatus = false;
                    return;
                }

                // Plain string inequality is ordinal and case-sensitive, so "Secret" and "secret"
                // do not match.
                if (txtValidationPass.Text != decryptedPass)
                {
                    txtValidationPass.Text = "";
                    Util.ShowAlert("Warning", "Please enter Correct Master Password.", Choice.OK);
                    Checkstatus = false;
                    return;
                }

                // Closing a modal form ends ShowDialog without disposing it, so the caller can still
                // read MasterPass_Status; Mono leaves the main window disabled after a Hide.
                MasterPass_Status = true;
                this.Close();
            }
            catch (Exception exception)
            {
                // An exception leaves MasterPass_Status false, so the prompt stays usable for
                // another attempt.
                m_objLogFile.Error("Exception in Master Password Validation : " + exception.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CheckPassInDB()
        {
            string value = null;
            try
            {
                // The connection string and the query both come from PromptMessages.Constants.
                var connection = new SqliteConnection(PromptMessages.Constants.connectionString);
                connection.Open();

                var searchCommand = connection.CreateCommand();
                searchCommand.CommandText = PromptMessages.Constants.searchPass;
                var theReader = searchCommand.ExecuteReader();
                // Each row overwrites value, so the last row returned wins.
                while (theReader.Read())
                {
                    // GetString(1) reads the second column, so the query must return at least two
                    // columns with text in the second.
                    value = theReader.GetString(1);
                }
                // Returns null when the query yields no rows.
                return value;
            }
            catch (Exception exception)
            {
                m_objLogFile.Error("Exception in check database for Master Password  : " + exception.Message);
                value = null;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidationPrompt_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Exception While Validation Prompt : " + ex);
            }
        }
        #region Closing New Password Dlg
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidationPrompt_FormClosing(object sender, FormClosingEventArgs e)
        {
           CheckClose = true;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// This is the handler attached to FormClosing in InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidationPrompt_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // Runs when the form starts closing, whether through Close in the click handler or
            // through the window's close button.
            IsFormClosing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtMachine_Pass_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtMachine_Pass_KeyDown(object sender, KeyEventArgs e)
        {
            // On Tab, focus moves forward to the next control after the machine password box.
            if (e.KeyCode == Keys.Tab)
            {
                // The arguments are forward, tab stops only, nested controls included, and wrap at
                // the end, so focus goes to the next tab-stop control after the sender.
                txtValidationPass.SelectNextControl((sender as Control), true, true, true, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both password boxes mask input with '*'. The machine box has TabStop false, so Tab
        /// navigation from other controls skips it. KeyPreview lets the form see keys before its
        /// controls do.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationPrompt));
            this.PanelBtn = new System.Windows.Forms.Panel();
            this.btnCheckPass = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtValidationPass = new System.Windows.Forms.TextBox();
            this.txtMachine_Pass = new System.Windows.Forms.TextBox();
            this.lbl_MachinePass = new System.Windows.Forms.Label();
            this.lblMasterPass = new System.Windows.Forms.Label();
            this.PanelBtn.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBtn
            // 
            this.PanelBtn.BackColor = System.Drawing.Color.Transparent;
            this.PanelBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PanelBtn.BackgroundImage")));
            this.PanelBtn.Controls.Add(this.btnCheckPass);
            this.PanelBtn.Location = new System.Drawing.Point(-19, 146);
            this.PanelBtn.Margin = new System.Windows.Forms.Padding(0);
            this.PanelBtn.Name = "PanelBtn";
            this.PanelBtn.Size = new System.Drawing.Size(616, 62);
            this.PanelBtn.TabIndex = 16;
            // 
            // btnCheckPass
            // 
            this.btnCheckPass.BackColor = System.Drawing.Color.White;
            this.btnCheckPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckPass.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCheckPass.Location = new System.Drawing.Point(254, 7);
            this.btnCheckPass.Name = "btnCheckPass";
            this.btnCheckPass.Size = new System.Drawing.Size(111, 28);
            this.btnCheckPass.TabIndex = 18;
            this.btnCheckPass.Text = "OK";
            this.btnCheckPass.UseVisualStyleBackColor = false;
            this.btnCheckPass.Click += new System.EventHandler(this.btnCheckPass_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtValidationPass);
            this.panel1.Controls.Add(this.txtMachine_Pass);
            this.panel1.Controls.Add(this.lbl_MachinePass);
            this.panel1.Controls.Add(this.lblMasterPass);
            this.panel1.Location = new System.Drawing.Point(23, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 117);
            this.panel1.TabIndex = 17;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // txtValidationPass
            // 
            this.txtValidationPass.Location = new System.Drawing.Point(241, 74);
            this.txtValidationPass.Multiline = false;
            this.txtValidationPass.Name = "txtValidationPass";
            this.txtValidationPass.PasswordChar = '*';
            this.txtValidationPass.Size = new System.Drawing.Size(248, 28);
            this.txtValidationPass.TabIndex = 101;
            // 
            // txtMachine_Pass
            // 
            this.txtMachine_Pass.Location = new System.Drawing.Point(241, 16);
            this.txtMachine_Pass.Multiline = false;
            this.txtMachine_Pass.Name = "txtMachine_Pass";
            this.txtMachine_Pass.PasswordChar = '*';
            this.txtMachine_Pass.Size = new System.Drawing.Size(248, 29);
            this.txtMachine_Pass.TabIndex = 100;
            this.txtMachine_Pass.TabStop = false;
            this.txtMachine_Pass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMachine_Pass_KeyDown);
            this.txtMachine_Pass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMachine_Pass_KeyPress);
            // 
            // lbl_MachinePass
            // 
            this.lbl_MachinePass.AutoSize = true;
            this.lbl_MachinePass.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MachinePass.Location = new System.Drawing.Point(31, 16);
            this.lbl_MachinePass.Name = "lbl_MachinePass";
            this.lbl_MachinePass.Size = new System.Drawing.Size(187, 19);
            this.lbl_MachinePass.TabIndex = 20;
            this.lbl_MachinePass.Text = "Enter Machine Password :";
            // 
            // lblMasterPass
            // 
            this.lblMasterPass.AutoSize = true;
            this.lblMasterPass.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMasterPass.Location = new System.Drawing.Point(29, 74);
            this.lblMasterPass.Name = "lblMasterPass";
            this.lblMasterPass.Size = new System.Drawing.Size(189, 19);
            this.lblMasterPass.TabIndex = 18;
            this.lblMasterPass.Text = "Enter Master Password :";
            // 
            // ValidationPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 193);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PanelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ValidationPrompt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValidationPrompt_FormClosing_1);
            this.Load += new System.EventHandler(this.ValidationPrompt_Load);
            this.PanelBtn.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
