using System.Runtime.CompilerServices;

namespace Complete_New_USB_Blocker
{
    partial class USBBlocker    
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBBlocker));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Help = new System.Windows.Forms.ToolStripDropDownButton();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reActivateLisenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_ = new System.Windows.Forms.Panel();
            this.MainTabs = new System.Windows.Forms.TabControl();
            this.tab_Registration = new System.Windows.Forms.TabPage();
            this.PanelRegister = new System.Windows.Forms.Panel();
            this.DisplayPassInfo = new System.Windows.Forms.RichTextBox();
            this.UserInfoPanel = new System.Windows.Forms.Panel();
            this.PanelOTP_Validation = new System.Windows.Forms.Panel();
            this.lblOTP_ERROR = new System.Windows.Forms.Label();
            this.lblTimer = new System.Windows.Forms.Label();
            this.lblOTP = new System.Windows.Forms.Label();
            this.txtOTP = new System.Windows.Forms.TextBox();
            this.lblConfirmPass_Error = new System.Windows.Forms.Label();
            this.lbl_ErrorEmail = new System.Windows.Forms.Label();
            this.lblConfirm_Pass = new System.Windows.Forms.Label();
            this.PassInfoPanel = new System.Windows.Forms.Panel();
            this.txtPass_Confirm = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnSend_OTP = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lbl_PassValidator = new System.Windows.Forms.Label();
            this.btnValidate = new System.Windows.Forms.Button();
            this.panelInfoRegistration = new System.Windows.Forms.Panel();
            this.lblHeading = new System.Windows.Forms.Label();
            this.PanelForgotPass = new System.Windows.Forms.Panel();
            this.checkBox_ForgotPWD = new System.Windows.Forms.CheckBox();
            this.lblError_InvalidEmail = new System.Windows.Forms.Label();
            this.lbl_EmailHint = new System.Windows.Forms.Label();
            this.txtEmailForgotten = new System.Windows.Forms.TextBox();
            this.lblForgotPassEmail = new System.Windows.Forms.Label();
            this.tabBlock = new System.Windows.Forms.TabPage();
            this.panelBlock = new System.Windows.Forms.Panel();
            this.btn_Remove = new System.Windows.Forms.Button();
            this.checkBox_Allow_Specific_USB = new System.Windows.Forms.CheckBox();
            this.listBox_ListOfUSB = new System.Windows.Forms.ListBox();
            this.BTN_Allow = new System.Windows.Forms.Button();
            this.CMB_USBLISTS = new System.Windows.Forms.ComboBox();
            this.BlockInfoPanel = new System.Windows.Forms.Panel();
            this.lbl_blocking_Panel = new System.Windows.Forms.Label();
            this.ImgPanel_Block = new System.Windows.Forms.Panel();
            this.Gif_Picturebox = new System.Windows.Forms.PictureBox();
            this.lblUnblockMessage = new System.Windows.Forms.Label();
            this.tabUnblock = new System.Windows.Forms.TabPage();
            this.panel_Unblock = new System.Windows.Forms.Panel();
            this.btn_BRemove = new System.Windows.Forms.Button();
            this.CHK_UnblockSpecific = new System.Windows.Forms.CheckBox();
            this.listBox_BlockSpecific = new System.Windows.Forms.ListBox();
            this.btn_BAdd = new System.Windows.Forms.Button();
            this.cmb_BlockSpecificUSB = new System.Windows.Forms.ComboBox();
            this.panel_Unblocking_Info = new System.Windows.Forms.Panel();
            this.lblUnblocking_Info = new System.Windows.Forms.Label();
            this.ImgPanel_Unblock = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.Timer_OTP = new System.Windows.Forms.Timer(this.components);
            this.Timer_OTP_1 = new System.Windows.Forms.Timer(this.components);
            this.PassToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnBlock = new System.Windows.Forms.Button();
            this.btnUnblock = new System.Windows.Forms.Button();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.btnSendPass = new System.Windows.Forms.Button();
            this.PanelBtn = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.MainTabs.SuspendLayout();
            this.tab_Registration.SuspendLayout();
            this.PanelRegister.SuspendLayout();
            this.UserInfoPanel.SuspendLayout();
            this.PanelOTP_Validation.SuspendLayout();
            this.panelInfoRegistration.SuspendLayout();
            this.PanelForgotPass.SuspendLayout();
            this.tabBlock.SuspendLayout();
            this.panelBlock.SuspendLayout();
            this.BlockInfoPanel.SuspendLayout();
            this.ImgPanel_Block.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gif_Picturebox)).BeginInit();
            this.tabUnblock.SuspendLayout();
            this.panel_Unblock.SuspendLayout();
            this.panel_Unblocking_Info.SuspendLayout();
            this.PanelBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Help});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // Help
            // 
            this.Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.aboutUsToolStripMenuItem,
            this.buyToolStripMenuItem,
            this.reActivateLisenceToolStripMenuItem});
            this.Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(45, 22);
            this.Help.Text = "Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpContentsToolStripMenuItem.Image")));
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpContentsToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutUsToolStripMenuItem.Image")));
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.aboutUsToolStripMenuItem.Text = "&About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // buyToolStripMenuItem
            // 
            this.buyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buyToolStripMenuItem.Image")));
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            this.buyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.buyToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.buyToolStripMenuItem.Text = "Buy";
            this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            // 
            // reActivateLisenceToolStripMenuItem
            // 
            this.reActivateLisenceToolStripMenuItem.Enabled = false;
            this.reActivateLisenceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reActivateLisenceToolStripMenuItem.Image")));
            this.reActivateLisenceToolStripMenuItem.Name = "reActivateLisenceToolStripMenuItem";
            this.reActivateLisenceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.reActivateLisenceToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.reActivateLisenceToolStripMenuItem.Text = "Re-Activate Licence";
            this.reActivateLisenceToolStripMenuItem.ToolTipText = "This menu option will appear once you have reached the limit.";
            this.reActivateLisenceToolStripMenuItem.Click += new System.EventHandler(this.reActivateLisenceToolStripMenuItem_Click);
            // 
            // panel_
            // 
            this.panel_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_.BackgroundImage")));
            this.panel_.Location = new System.Drawing.Point(6, 32);
            this.panel_.Name = "panel_";
            this.panel_.Size = new System.Drawing.Size(891, 75);
            this.panel_.TabIndex = 1;
            // 
            // MainTabs
            // 
            this.MainTabs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.MainTabs.Controls.Add(this.tab_Registration);
            this.MainTabs.Controls.Add(this.tabBlock);
            this.MainTabs.Controls.Add(this.tabUnblock);
            this.MainTabs.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainTabs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainTabs.Location = new System.Drawing.Point(0, 113);
            this.MainTabs.Name = "MainTabs";
            this.MainTabs.SelectedIndex = 0;
            this.MainTabs.Size = new System.Drawing.Size(916, 370);
            this.MainTabs.TabIndex = 2;
            this.MainTabs.Selected += new System.Windows.Forms.TabControlEventHandler(this.MainTabs_Selected);
            // 
            // tab_Registration
            // 
            this.tab_Registration.Controls.Add(this.PanelRegister);
            this.tab_Registration.Location = new System.Drawing.Point(4, 25);
            this.tab_Registration.Name = "tab_Registration";
            this.tab_Registration.Size = new System.Drawing.Size(908, 341);
            this.tab_Registration.TabIndex = 2;
            this.tab_Registration.Text = "Registration";
            this.tab_Registration.UseVisualStyleBackColor = true;
            // 
            // PanelRegister
            // 
            this.PanelRegister.BackColor = System.Drawing.Color.White;
            this.PanelRegister.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelRegister.Controls.Add(this.DisplayPassInfo);
            this.PanelRegister.Controls.Add(this.UserInfoPanel);
            this.PanelRegister.Controls.Add(this.panelInfoRegistration);
            this.PanelRegister.Controls.Add(this.PanelForgotPass);
            this.PanelRegister.ForeColor = System.Drawing.Color.Black;
            this.PanelRegister.Location = new System.Drawing.Point(-22, 2);
            this.PanelRegister.Name = "PanelRegister";
            this.PanelRegister.Size = new System.Drawing.Size(922, 355);
            this.PanelRegister.TabIndex = 3;
            // 
            // DisplayPassInfo
            // 
            this.DisplayPassInfo.ForeColor = System.Drawing.Color.DodgerBlue;
            this.DisplayPassInfo.Location = new System.Drawing.Point(877, 332);
            this.DisplayPassInfo.Name = "DisplayPassInfo";
            this.DisplayPassInfo.ReadOnly = true;
            this.DisplayPassInfo.Size = new System.Drawing.Size(10, 10);
            this.DisplayPassInfo.TabIndex = 38;
            this.DisplayPassInfo.Text = "* At least 8 characters\n* At least one capital letter\n* Combination of 8 unique c" +
    "haracters";
            // 
            // UserInfoPanel
            // 
            this.UserInfoPanel.AutoSize = true;
            this.UserInfoPanel.Controls.Add(this.PanelOTP_Validation);
            this.UserInfoPanel.Controls.Add(this.lblConfirmPass_Error);
            this.UserInfoPanel.Controls.Add(this.lbl_ErrorEmail);
            this.UserInfoPanel.Controls.Add(this.lblConfirm_Pass);
            this.UserInfoPanel.Controls.Add(this.PassInfoPanel);
            this.UserInfoPanel.Controls.Add(this.txtPass_Confirm);
            this.UserInfoPanel.Controls.Add(this.lblEmail);
            this.UserInfoPanel.Controls.Add(this.txtEmail);
            this.UserInfoPanel.Controls.Add(this.btnSend_OTP);
            this.UserInfoPanel.Controls.Add(this.lblPassword);
            this.UserInfoPanel.Controls.Add(this.txtPassword);
            this.UserInfoPanel.Controls.Add(this.lbl_PassValidator);
            this.UserInfoPanel.Controls.Add(this.btnValidate);
            this.UserInfoPanel.Location = new System.Drawing.Point(104, 106);
            this.UserInfoPanel.Name = "UserInfoPanel";
            this.UserInfoPanel.Size = new System.Drawing.Size(783, 179);
            this.UserInfoPanel.TabIndex = 37;
            // 
            // PanelOTP_Validation
            // 
            this.PanelOTP_Validation.Controls.Add(this.lblOTP_ERROR);
            this.PanelOTP_Validation.Controls.Add(this.lblTimer);
            this.PanelOTP_Validation.Controls.Add(this.lblOTP);
            this.PanelOTP_Validation.Controls.Add(this.txtOTP);
            this.PanelOTP_Validation.Location = new System.Drawing.Point(29, 63);
            this.PanelOTP_Validation.Name = "PanelOTP_Validation";
            this.PanelOTP_Validation.Size = new System.Drawing.Size(589, 49);
            this.PanelOTP_Validation.TabIndex = 49;
            // 
            // lblOTP_ERROR
            // 
            this.lblOTP_ERROR.AutoSize = true;
            this.lblOTP_ERROR.ForeColor = System.Drawing.Color.Red;
            this.lblOTP_ERROR.Location = new System.Drawing.Point(221, 36);
            this.lblOTP_ERROR.Name = "lblOTP_ERROR";
            this.lblOTP_ERROR.Size = new System.Drawing.Size(0, 13);
            this.lblOTP_ERROR.TabIndex = 41;
            // 
            // lblTimer
            // 
            this.lblTimer.AutoSize = true;
            this.lblTimer.Location = new System.Drawing.Point(391, 38);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(0, 13);
            this.lblTimer.TabIndex = 40;
            // 
            // lblOTP
            // 
            this.lblOTP.AutoSize = true;
            this.lblOTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOTP.Location = new System.Drawing.Point(100, 9);
            this.lblOTP.Name = "lblOTP";
            this.lblOTP.Size = new System.Drawing.Size(94, 16);
            this.lblOTP.TabIndex = 38;
            this.lblOTP.Text = "Verification Code";
            // 
            // txtOTP
            // 
            this.txtOTP.Enabled = false;
            this.txtOTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOTP.Location = new System.Drawing.Point(223, 2);
            this.txtOTP.Multiline = true;
            this.txtOTP.Name = "txtOTP";
            this.txtOTP.Size = new System.Drawing.Size(356, 28);
            this.txtOTP.TabIndex = 39;
            this.txtOTP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOTP_KeyPress);
            // 
            // lblConfirmPass_Error
            // 
            this.lblConfirmPass_Error.AutoSize = true;
            this.lblConfirmPass_Error.ForeColor = System.Drawing.Color.Red;
            this.lblConfirmPass_Error.Location = new System.Drawing.Point(250, 140);
            this.lblConfirmPass_Error.Name = "lblConfirmPass_Error";
            this.lblConfirmPass_Error.Size = new System.Drawing.Size(7, 13);
            this.lblConfirmPass_Error.TabIndex = 48;
            this.lblConfirmPass_Error.Text = " ";
            this.lblConfirmPass_Error.Visible = false;
            // 
            // lbl_ErrorEmail
            // 
            this.lbl_ErrorEmail.AutoSize = true;
            this.lbl_ErrorEmail.ForeColor = System.Drawing.Color.Red;
            this.lbl_ErrorEmail.Location = new System.Drawing.Point(249, 47);
            this.lbl_ErrorEmail.Name = "lbl_ErrorEmail";
            this.lbl_ErrorEmail.Size = new System.Drawing.Size(0, 13);
            this.lbl_ErrorEmail.TabIndex = 45;
            this.lbl_ErrorEmail.Visible = false;
            // 
            // lblConfirm_Pass
            // 
            this.lblConfirm_Pass.AutoSize = true;
            this.lblConfirm_Pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirm_Pass.ForeColor = System.Drawing.Color.Black;
            this.lblConfirm_Pass.Location = new System.Drawing.Point(34, 111);
            this.lblConfirm_Pass.Name = "lblConfirm_Pass";
            this.lblConfirm_Pass.Size = new System.Drawing.Size(198, 16);
            this.lblConfirm_Pass.TabIndex = 41;
            this.lblConfirm_Pass.Text = "Confirm Inventory Password";
            // 
            // PassInfoPanel
            // 
            this.PassInfoPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PassInfoPanel.BackgroundImage")));
            this.PassInfoPanel.Location = new System.Drawing.Point(614, 63);
            this.PassInfoPanel.Name = "PassInfoPanel";
            this.PassInfoPanel.Size = new System.Drawing.Size(20, 23);
            this.PassInfoPanel.TabIndex = 38;
            this.PassInfoPanel.MouseHover += new System.EventHandler(this.PassInfoPanel_MouseHover);
            // 
            // txtPass_Confirm
            // 
            this.txtPass_Confirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPass_Confirm.ForeColor = System.Drawing.Color.Black;
            this.txtPass_Confirm.Location = new System.Drawing.Point(252, 109);
            this.txtPass_Confirm.Multiline = true;
            this.txtPass_Confirm.Name = "txtPass_Confirm";
            this.txtPass_Confirm.PasswordChar = '*';
            this.txtPass_Confirm.Size = new System.Drawing.Size(356, 28);
            this.txtPass_Confirm.TabIndex = 40;
            this.txtPass_Confirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPass_Confirm_KeyPress);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(68, 20);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(164, 16);
            this.lblEmail.TabIndex = 37;
            this.lblEmail.Text = "N-Central Email Address";
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail.ForeColor = System.Drawing.Color.Gray;
            this.txtEmail.Location = new System.Drawing.Point(252, 15);
            this.txtEmail.Multiline = true;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(356, 28);
            this.txtEmail.TabIndex = 36;
            this.txtEmail.Text = "abc@domain.com";
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            this.txtEmail.Enter += new System.EventHandler(this.txtEmail_Enter);
            this.txtEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail_KeyPress);
            this.txtEmail.Leave += new System.EventHandler(this.txtEmail_Leave);
            // 
            // btnSend_OTP
            // 
            this.btnSend_OTP.BackColor = System.Drawing.Color.White;
            this.btnSend_OTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend_OTP.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSend_OTP.Location = new System.Drawing.Point(624, 15);
            this.btnSend_OTP.Name = "btnSend_OTP";
            this.btnSend_OTP.Size = new System.Drawing.Size(91, 28);
            this.btnSend_OTP.TabIndex = 38;
            this.btnSend_OTP.Text = "Send OTP";
            this.btnSend_OTP.UseVisualStyleBackColor = false;
            this.btnSend_OTP.Click += new System.EventHandler(this.btnSend_OTP_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(90, 66);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(142, 16);
            this.lblPassword.TabIndex = 38;
            this.lblPassword.Text = "Inventory Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(252, 63);
            this.txtPassword.Multiline = true;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(356, 28);
            this.txtPassword.TabIndex = 39;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lbl_PassValidator
            // 
            this.lbl_PassValidator.AutoSize = true;
            this.lbl_PassValidator.ForeColor = System.Drawing.Color.Red;
            this.lbl_PassValidator.Location = new System.Drawing.Point(250, 94);
            this.lbl_PassValidator.Name = "lbl_PassValidator";
            this.lbl_PassValidator.Size = new System.Drawing.Size(0, 13);
            this.lbl_PassValidator.TabIndex = 47;
            // 
            // btnValidate
            // 
            this.btnValidate.BackColor = System.Drawing.Color.White;
            this.btnValidate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnValidate.Location = new System.Drawing.Point(624, 63);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(91, 28);
            this.btnValidate.TabIndex = 50;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = false;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // panelInfoRegistration
            // 
            this.panelInfoRegistration.BackColor = System.Drawing.Color.Transparent;
            this.panelInfoRegistration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelInfoRegistration.BackgroundImage")));
            this.panelInfoRegistration.Controls.Add(this.lblHeading);
            this.panelInfoRegistration.Location = new System.Drawing.Point(0, 0);
            this.panelInfoRegistration.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfoRegistration.Name = "panelInfoRegistration";
            this.panelInfoRegistration.Size = new System.Drawing.Size(952, 61);
            this.panelInfoRegistration.TabIndex = 24;
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblHeading.Location = new System.Drawing.Point(358, 20);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(233, 25);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "USB Blocker Registration";
            // 
            // PanelForgotPass
            // 
            this.PanelForgotPass.Controls.Add(this.checkBox_ForgotPWD);
            this.PanelForgotPass.Controls.Add(this.lblError_InvalidEmail);
            this.PanelForgotPass.Controls.Add(this.lbl_EmailHint);
            this.PanelForgotPass.Controls.Add(this.txtEmailForgotten);
            this.PanelForgotPass.Controls.Add(this.lblForgotPassEmail);
            this.PanelForgotPass.Location = new System.Drawing.Point(21, 60);
            this.PanelForgotPass.Name = "PanelForgotPass";
            this.PanelForgotPass.Size = new System.Drawing.Size(917, 282);
            this.PanelForgotPass.TabIndex = 51;
            this.PanelForgotPass.Visible = false;
            // 
            // checkBox_ForgotPWD
            // 
            this.checkBox_ForgotPWD.AutoSize = true;
            this.checkBox_ForgotPWD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_ForgotPWD.ForeColor = System.Drawing.Color.RoyalBlue;
            this.checkBox_ForgotPWD.Location = new System.Drawing.Point(106, 242);
            this.checkBox_ForgotPWD.Name = "checkBox_ForgotPWD";
            this.checkBox_ForgotPWD.Size = new System.Drawing.Size(669, 25);
            this.checkBox_ForgotPWD.TabIndex = 5;
            this.checkBox_ForgotPWD.Text = "Please check if you want to receive OTP through email. By default it is through S" +
    "MS";
            this.checkBox_ForgotPWD.UseVisualStyleBackColor = true;
            this.checkBox_ForgotPWD.Visible = false;
            // 
            // lblError_InvalidEmail
            // 
            this.lblError_InvalidEmail.AutoSize = true;
            this.lblError_InvalidEmail.ForeColor = System.Drawing.Color.Red;
            this.lblError_InvalidEmail.Location = new System.Drawing.Point(425, 139);
            this.lblError_InvalidEmail.Name = "lblError_InvalidEmail";
            this.lblError_InvalidEmail.Size = new System.Drawing.Size(0, 13);
            this.lblError_InvalidEmail.TabIndex = 4;
            // 
            // lbl_EmailHint
            // 
            this.lbl_EmailHint.AutoSize = true;
            this.lbl_EmailHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_EmailHint.ForeColor = System.Drawing.Color.Red;
            this.lbl_EmailHint.Location = new System.Drawing.Point(425, 133);
            this.lbl_EmailHint.Name = "lbl_EmailHint";
            this.lbl_EmailHint.Size = new System.Drawing.Size(0, 19);
            this.lbl_EmailHint.TabIndex = 3;
            // 
            // txtEmailForgotten
            // 
            this.txtEmailForgotten.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmailForgotten.Location = new System.Drawing.Point(425, 102);
            this.txtEmailForgotten.Multiline = true;
            this.txtEmailForgotten.Name = "txtEmailForgotten";
            this.txtEmailForgotten.Size = new System.Drawing.Size(265, 30);
            this.txtEmailForgotten.TabIndex = 1;
            this.txtEmailForgotten.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmailForgotten_KeyPress);
            // 
            // lblForgotPassEmail
            // 
            this.lblForgotPassEmail.AutoSize = true;
            this.lblForgotPassEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblForgotPassEmail.Location = new System.Drawing.Point(210, 103);
            this.lblForgotPassEmail.Name = "lblForgotPassEmail";
            this.lblForgotPassEmail.Size = new System.Drawing.Size(208, 22);
            this.lblForgotPassEmail.TabIndex = 0;
            this.lblForgotPassEmail.Text = "Your N-Central Email:";
            // 
            // tabBlock
            // 
            this.tabBlock.BackColor = System.Drawing.Color.Transparent;
            this.tabBlock.Controls.Add(this.panelBlock);
            this.tabBlock.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.tabBlock.Location = new System.Drawing.Point(4, 25);
            this.tabBlock.Name = "tabBlock";
            this.tabBlock.Padding = new System.Windows.Forms.Padding(3);
            this.tabBlock.Size = new System.Drawing.Size(908, 341);
            this.tabBlock.TabIndex = 0;
            this.tabBlock.Text = "Block";
            // 
            // panelBlock
            // 
            this.panelBlock.Controls.Add(this.btn_Remove);
            this.panelBlock.Controls.Add(this.checkBox_Allow_Specific_USB);
            this.panelBlock.Controls.Add(this.listBox_ListOfUSB);
            this.panelBlock.Controls.Add(this.BTN_Allow);
            this.panelBlock.Controls.Add(this.CMB_USBLISTS);
            this.panelBlock.Controls.Add(this.BlockInfoPanel);
            this.panelBlock.Controls.Add(this.ImgPanel_Block);
            this.panelBlock.Controls.Add(this.lblUnblockMessage);
            this.panelBlock.ForeColor = System.Drawing.Color.LightBlue;
            this.panelBlock.Location = new System.Drawing.Point(1, 0);
            this.panelBlock.Name = "panelBlock";
            this.panelBlock.Size = new System.Drawing.Size(891, 355);
            this.panelBlock.TabIndex = 3;
            // 
            // btn_Remove
            // 
            this.btn_Remove.Enabled = false;
            this.btn_Remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Remove.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Remove.Location = new System.Drawing.Point(754, 135);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new System.Drawing.Size(111, 33);
            this.btn_Remove.TabIndex = 34;
            this.btn_Remove.Text = "Remove USB";
            this.btn_Remove.UseVisualStyleBackColor = true;
            this.btn_Remove.Click += new System.EventHandler(this.btn_Remove_Click);
            // 
            // checkBox_Allow_Specific_USB
            // 
            this.checkBox_Allow_Specific_USB.AutoSize = true;
            this.checkBox_Allow_Specific_USB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_Allow_Specific_USB.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBox_Allow_Specific_USB.Location = new System.Drawing.Point(31, 81);
            this.checkBox_Allow_Specific_USB.Name = "checkBox_Allow_Specific_USB";
            this.checkBox_Allow_Specific_USB.Size = new System.Drawing.Size(158, 25);
            this.checkBox_Allow_Specific_USB.TabIndex = 33;
            this.checkBox_Allow_Specific_USB.Text = "Allow Specific USB";
            this.checkBox_Allow_Specific_USB.UseVisualStyleBackColor = true;
            this.checkBox_Allow_Specific_USB.CheckedChanged += new System.EventHandler(this.checkBox_Allow_Specific_USB_CheckedChanged);
            // 
            // listBox_ListOfUSB
            // 
            this.listBox_ListOfUSB.BackColor = System.Drawing.SystemColors.Control;
            this.listBox_ListOfUSB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox_ListOfUSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox_ListOfUSB.ForeColor = System.Drawing.Color.Green;
            this.listBox_ListOfUSB.FormattingEnabled = true;
            this.listBox_ListOfUSB.HorizontalScrollbar = true;
            this.listBox_ListOfUSB.ItemHeight = 21;
            this.listBox_ListOfUSB.Location = new System.Drawing.Point(28, 135);
            this.listBox_ListOfUSB.Name = "listBox_ListOfUSB";
            this.listBox_ListOfUSB.Size = new System.Drawing.Size(704, 86);
            this.listBox_ListOfUSB.TabIndex = 37;
            this.listBox_ListOfUSB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_ListOfUSB_MouseClick);
            // 
            // BTN_Allow
            // 
            this.BTN_Allow.Enabled = false;
            this.BTN_Allow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Allow.ForeColor = System.Drawing.Color.MidnightBlue;
            this.BTN_Allow.Location = new System.Drawing.Point(754, 80);
            this.BTN_Allow.Name = "BTN_Allow";
            this.BTN_Allow.Size = new System.Drawing.Size(111, 33);
            this.BTN_Allow.TabIndex = 29;
            this.BTN_Allow.Text = "Add USB";
            this.BTN_Allow.UseVisualStyleBackColor = true;
            this.BTN_Allow.Click += new System.EventHandler(this.BTN_Allow_Click);
            // 
            // CMB_USBLISTS
            // 
            this.CMB_USBLISTS.Enabled = false;
            this.CMB_USBLISTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CMB_USBLISTS.ForeColor = System.Drawing.Color.Gray;
            this.CMB_USBLISTS.FormattingEnabled = true;
            this.CMB_USBLISTS.Location = new System.Drawing.Point(212, 80);
            this.CMB_USBLISTS.Name = "CMB_USBLISTS";
            this.CMB_USBLISTS.Size = new System.Drawing.Size(519, 25);
            this.CMB_USBLISTS.TabIndex = 28;
            this.CMB_USBLISTS.Text = "Select USB To Allow";
            this.CMB_USBLISTS.DropDown += new System.EventHandler(this.CMB_USBLISTS_DropDown);
            this.CMB_USBLISTS.SelectedIndexChanged += new System.EventHandler(this.CMB_USBLISTS_SelectedIndexChanged);
            this.CMB_USBLISTS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CMB_USBLISTS_KeyPress);
            // 
            // BlockInfoPanel
            // 
            this.BlockInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.BlockInfoPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BlockInfoPanel.BackgroundImage")));
            this.BlockInfoPanel.Controls.Add(this.lbl_blocking_Panel);
            this.BlockInfoPanel.Location = new System.Drawing.Point(-58, 3);
            this.BlockInfoPanel.Margin = new System.Windows.Forms.Padding(0);
            this.BlockInfoPanel.Name = "BlockInfoPanel";
            this.BlockInfoPanel.Size = new System.Drawing.Size(1020, 61);
            this.BlockInfoPanel.TabIndex = 25;
            // 
            // lbl_blocking_Panel
            // 
            this.lbl_blocking_Panel.AutoSize = true;
            this.lbl_blocking_Panel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_blocking_Panel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_blocking_Panel.Location = new System.Drawing.Point(433, 17);
            this.lbl_blocking_Panel.Name = "lbl_blocking_Panel";
            this.lbl_blocking_Panel.Size = new System.Drawing.Size(170, 30);
            this.lbl_blocking_Panel.TabIndex = 0;
            this.lbl_blocking_Panel.Text = "USB Blocking";
            // 
            // ImgPanel_Block
            // 
            this.ImgPanel_Block.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImgPanel_Block.BackgroundImage")));
            this.ImgPanel_Block.Controls.Add(this.Gif_Picturebox);
            this.ImgPanel_Block.Location = new System.Drawing.Point(762, 227);
            this.ImgPanel_Block.Name = "ImgPanel_Block";
            this.ImgPanel_Block.Size = new System.Drawing.Size(95, 82);
            this.ImgPanel_Block.TabIndex = 4;
            this.ImgPanel_Block.Visible = false;
            // 
            // Gif_Picturebox
            // 
            this.Gif_Picturebox.Image = ((System.Drawing.Image)(resources.GetObject("Gif_Picturebox.Image")));
            this.Gif_Picturebox.Location = new System.Drawing.Point(-21, -76);
            this.Gif_Picturebox.Name = "Gif_Picturebox";
            this.Gif_Picturebox.Size = new System.Drawing.Size(191, 137);
            this.Gif_Picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Gif_Picturebox.TabIndex = 26;
            this.Gif_Picturebox.TabStop = false;
            this.Gif_Picturebox.Visible = false;
            // 
            // lblUnblockMessage
            // 
            this.lblUnblockMessage.AutoSize = true;
            this.lblUnblockMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnblockMessage.ForeColor = System.Drawing.Color.Black;
            this.lblUnblockMessage.Location = new System.Drawing.Point(25, 246);
            this.lblUnblockMessage.Name = "lblUnblockMessage";
            this.lblUnblockMessage.Size = new System.Drawing.Size(645, 74);
            this.lblUnblockMessage.TabIndex = 5;
            this.lblUnblockMessage.Text = "\"Click \'Block\' before you go to weekend or long holidays to protect all your cli" +
    "ent devices\"";
            // 
            // tabUnblock
            // 
            this.tabUnblock.Controls.Add(this.panel_Unblock);
            this.tabUnblock.Location = new System.Drawing.Point(4, 25);
            this.tabUnblock.Name = "tabUnblock";
            this.tabUnblock.Padding = new System.Windows.Forms.Padding(3);
            this.tabUnblock.Size = new System.Drawing.Size(908, 341);
            this.tabUnblock.TabIndex = 1;
            this.tabUnblock.Text = "Unblock";
            this.tabUnblock.UseVisualStyleBackColor = true;
            // 
            // panel_Unblock
            // 
            this.panel_Unblock.Controls.Add(this.btn_BRemove);
            this.panel_Unblock.Controls.Add(this.CHK_UnblockSpecific);
            this.panel_Unblock.Controls.Add(this.listBox_BlockSpecific);
            this.panel_Unblock.Controls.Add(this.btn_BAdd);
            this.panel_Unblock.Controls.Add(this.cmb_BlockSpecificUSB);
            this.panel_Unblock.Controls.Add(this.panel_Unblocking_Info);
            this.panel_Unblock.Controls.Add(this.ImgPanel_Unblock);
            this.panel_Unblock.Controls.Add(this.label10);
            this.panel_Unblock.ForeColor = System.Drawing.Color.LightBlue;
            this.panel_Unblock.Location = new System.Drawing.Point(3, 2);
            this.panel_Unblock.Name = "panel_Unblock";
            this.panel_Unblock.Size = new System.Drawing.Size(891, 355);
            this.panel_Unblock.TabIndex = 4;
            // 
            // btn_BRemove
            // 
            this.btn_BRemove.Enabled = false;
            this.btn_BRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_BRemove.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_BRemove.Location = new System.Drawing.Point(753, 130);
            this.btn_BRemove.Name = "btn_BRemove";
            this.btn_BRemove.Size = new System.Drawing.Size(111, 33);
            this.btn_BRemove.TabIndex = 39;
            this.btn_BRemove.Text = "Remove USB";
            this.btn_BRemove.UseVisualStyleBackColor = true;
            this.btn_BRemove.Click += new System.EventHandler(this.btn_BRemove_Click);
            // 
            // CHK_UnblockSpecific
            // 
            this.CHK_UnblockSpecific.AutoSize = true;
            this.CHK_UnblockSpecific.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CHK_UnblockSpecific.ForeColor = System.Drawing.Color.MidnightBlue;
            this.CHK_UnblockSpecific.Location = new System.Drawing.Point(30, 76);
            this.CHK_UnblockSpecific.Name = "CHK_UnblockSpecific";
            this.CHK_UnblockSpecific.Size = new System.Drawing.Size(156, 25);
            this.CHK_UnblockSpecific.TabIndex = 38;
            this.CHK_UnblockSpecific.Text = "Remove Specific";
            this.CHK_UnblockSpecific.UseVisualStyleBackColor = true;
            this.CHK_UnblockSpecific.CheckedChanged += new System.EventHandler(this.CHK_UnblockSpecific_CheckedChanged);
            // 
            // listBox_BlockSpecific
            // 
            this.listBox_BlockSpecific.BackColor = System.Drawing.SystemColors.Control;
            this.listBox_BlockSpecific.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox_BlockSpecific.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox_BlockSpecific.ForeColor = System.Drawing.Color.Green;
            this.listBox_BlockSpecific.FormattingEnabled = true;
            this.listBox_BlockSpecific.HorizontalScrollbar = true;
            this.listBox_BlockSpecific.ItemHeight = 21;
            this.listBox_BlockSpecific.Location = new System.Drawing.Point(27, 130);
            this.listBox_BlockSpecific.Name = "listBox_BlockSpecific";
            this.listBox_BlockSpecific.Size = new System.Drawing.Size(704, 86);
            this.listBox_BlockSpecific.TabIndex = 37;
            this.listBox_BlockSpecific.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_BlockSpecific_MouseClick);
            // 
            // btn_BAdd
            // 
            this.btn_BAdd.Enabled = false;
            this.btn_BAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_BAdd.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_BAdd.Location = new System.Drawing.Point(753, 75);
            this.btn_BAdd.Name = "btn_BAdd";
            this.btn_BAdd.Size = new System.Drawing.Size(111, 33);
            this.btn_BAdd.TabIndex = 36;
            this.btn_BAdd.Text = "Add USB";
            this.btn_BAdd.UseVisualStyleBackColor = true;
            this.btn_BAdd.Click += new System.EventHandler(this.btn_BAdd_Click);
            // 
            // cmb_BlockSpecificUSB
            // 
            this.cmb_BlockSpecificUSB.Enabled = false;
            this.cmb_BlockSpecificUSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_BlockSpecificUSB.ForeColor = System.Drawing.Color.Gray;
            this.cmb_BlockSpecificUSB.FormattingEnabled = true;
            this.cmb_BlockSpecificUSB.Location = new System.Drawing.Point(211, 75);
            this.cmb_BlockSpecificUSB.Name = "cmb_BlockSpecificUSB";
            this.cmb_BlockSpecificUSB.Size = new System.Drawing.Size(519, 25);
            this.cmb_BlockSpecificUSB.TabIndex = 35;
            this.cmb_BlockSpecificUSB.Text = "Select USB To Allow";
            this.cmb_BlockSpecificUSB.DropDown += new System.EventHandler(this.cmb_BlockSpecificUSB_DropDown);
            this.cmb_BlockSpecificUSB.SelectedIndexChanged += new System.EventHandler(this.cmb_BlockSpecificUSB_SelectedIndexChanged);
            this.cmb_BlockSpecificUSB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmb_BlockSpecificUSB_KeyPress);
            // 
            // panel_Unblocking_Info
            // 
            this.panel_Unblocking_Info.BackColor = System.Drawing.Color.Transparent;
            this.panel_Unblocking_Info.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Unblocking_Info.BackgroundImage")));
            this.panel_Unblocking_Info.Controls.Add(this.lblUnblocking_Info);
            this.panel_Unblocking_Info.Location = new System.Drawing.Point(-39, 1);
            this.panel_Unblocking_Info.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Unblocking_Info.Name = "panel_Unblocking_Info";
            this.panel_Unblocking_Info.Size = new System.Drawing.Size(1000, 61);
            this.panel_Unblocking_Info.TabIndex = 25;
            // 
            // lblUnblocking_Info
            // 
            this.lblUnblocking_Info.AutoSize = true;
            this.lblUnblocking_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnblocking_Info.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblUnblocking_Info.Location = new System.Drawing.Point(404, 17);
            this.lblUnblocking_Info.Name = "lblUnblocking_Info";
            this.lblUnblocking_Info.Size = new System.Drawing.Size(198, 30);
            this.lblUnblocking_Info.TabIndex = 0;
            this.lblUnblocking_Info.Text = "USB Unblocking";
            // 
            // ImgPanel_Unblock
            // 
            this.ImgPanel_Unblock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImgPanel_Unblock.BackgroundImage")));
            this.ImgPanel_Unblock.Location = new System.Drawing.Point(771, 239);
            this.ImgPanel_Unblock.Name = "ImgPanel_Unblock";
            this.ImgPanel_Unblock.Size = new System.Drawing.Size(93, 81);
            this.ImgPanel_Unblock.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(23, 243);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(729, 74);
            this.label10.TabIndex = 5;
            this.label10.Text = resources.GetString("label10.Text");
            // 
            // Timer_OTP
            // 
            this.Timer_OTP.Enabled = true;
            // 
            // PassToolTip
            // 
            this.PassToolTip.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PassToolTip.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // btnBlock
            // 
            this.btnBlock.BackColor = System.Drawing.Color.White;
            this.btnBlock.Enabled = false;
            this.btnBlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBlock.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBlock.Location = new System.Drawing.Point(432, 8);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(116, 32);
            this.btnBlock.TabIndex = 12;
            this.btnBlock.Text = "Block";
            this.btnBlock.UseVisualStyleBackColor = false;
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // btnUnblock
            // 
            this.btnUnblock.BackColor = System.Drawing.Color.White;
            this.btnUnblock.Enabled = false;
            this.btnUnblock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnUnblock.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnUnblock.Location = new System.Drawing.Point(432, 8);
            this.btnUnblock.Name = "btnUnblock";
            this.btnUnblock.Size = new System.Drawing.Size(116, 32);
            this.btnUnblock.TabIndex = 14;
            this.btnUnblock.Text = "Unblock";
            this.btnUnblock.UseVisualStyleBackColor = false;
            this.btnUnblock.Click += new System.EventHandler(this.btnUnblocking_ClickAsync);
            // 
            // btnRegistration
            // 
            this.btnRegistration.BackColor = System.Drawing.Color.White;
            this.btnRegistration.Enabled = false;
            this.btnRegistration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRegistration.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnRegistration.Location = new System.Drawing.Point(432, 8);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(116, 32);
            this.btnRegistration.TabIndex = 15;
            this.btnRegistration.Text = "Registration";
            this.btnRegistration.UseVisualStyleBackColor = false;
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            // 
            // btnSendPass
            // 
            this.btnSendPass.BackColor = System.Drawing.Color.White;
            this.btnSendPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendPass.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSendPass.Location = new System.Drawing.Point(432, 7);
            this.btnSendPass.Name = "btnSendPass";
            this.btnSendPass.Size = new System.Drawing.Size(116, 34);
            this.btnSendPass.TabIndex = 17;
            this.btnSendPass.Text = "Forgotten Password";
            this.btnSendPass.UseVisualStyleBackColor = false;
            this.btnSendPass.Click += new System.EventHandler(this.btnSendPass_Click);
            // 
            // PanelBtn
            // 
            this.PanelBtn.BackColor = System.Drawing.Color.Transparent;
            this.PanelBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PanelBtn.BackgroundImage")));
            this.PanelBtn.Controls.Add(this.btnUnblock);
            this.PanelBtn.Controls.Add(this.btnBlock);
            this.PanelBtn.Controls.Add(this.btnSendPass);
            this.PanelBtn.Controls.Add(this.btnRegistration);
            this.PanelBtn.Location = new System.Drawing.Point(-35, 482);
            this.PanelBtn.Margin = new System.Windows.Forms.Padding(0);
            this.PanelBtn.Name = "PanelBtn";
            this.PanelBtn.Size = new System.Drawing.Size(1020, 53);
            this.PanelBtn.TabIndex = 15;
            // 
            // USBBlocker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 531);
            this.Controls.Add(this.PanelBtn);
            this.Controls.Add(this.MainTabs);
            this.Controls.Add(this.panel_);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "USBBlocker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USBBlocker_FormClosing);
            this.Load += new System.EventHandler(this.USBBlocker_Load);
            this.Shown += new System.EventHandler(this.USBBlocker_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.MainTabs.ResumeLayout(false);
            this.tab_Registration.ResumeLayout(false);
            this.PanelRegister.ResumeLayout(false);
            this.PanelRegister.PerformLayout();
            this.UserInfoPanel.ResumeLayout(false);
            this.UserInfoPanel.PerformLayout();
            this.PanelOTP_Validation.ResumeLayout(false);
            this.PanelOTP_Validation.PerformLayout();
            this.panelInfoRegistration.ResumeLayout(false);
            this.panelInfoRegistration.PerformLayout();
            this.PanelForgotPass.ResumeLayout(false);
            this.PanelForgotPass.PerformLayout();
            this.tabBlock.ResumeLayout(false);
            this.panelBlock.ResumeLayout(false);
            this.panelBlock.PerformLayout();
            this.BlockInfoPanel.ResumeLayout(false);
            this.BlockInfoPanel.PerformLayout();
            this.ImgPanel_Block.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gif_Picturebox)).EndInit();
            this.tabUnblock.ResumeLayout(false);
            this.panel_Unblock.ResumeLayout(false);
            this.panel_Unblock.PerformLayout();
            this.panel_Unblocking_Info.ResumeLayout(false);
            this.panel_Unblocking_Info.PerformLayout();
            this.PanelBtn.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
