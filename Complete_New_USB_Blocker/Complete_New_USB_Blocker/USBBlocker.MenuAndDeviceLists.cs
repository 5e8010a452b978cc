/*
 * Handles the main form's menu commands, the exit prompt, reading app settings from the
 * executable's config file, and two matching pairs of combo box and list box for picking USB
 * devices to allow or to block. Setting reads go through GetSettingValue, which calls
 * encryptConfigSection and then decryptConfigSection; the second call fills the shared static
 * m_keyValueCollection that GetSettingValue then reads. In both device panels a checkbox enables
 * the controls, the add button copies the combo's selection into the list, and the remove button
 * stays enabled only while its list has items. AddPendriveId, ProtectData and IsDeviceIdPresent
 * work on an XmlDocument that the caller passes in.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SysFramework.Tools;
using SysStartUpHelper;
using log4net;

namespace Complete_New_USB_Blocker
{
    public partial class USBBlocker : Form
    {
        /// <summary>
        /// Clears the OTP error label on any key press, so an old message disappears as soon as the
        /// user starts retyping.
        /// </summary>
        private void txtOTP_KeyPress(object sender, KeyPressEventArgs e)
        {
            lblOTP_ERROR.Text = "";
        }

        /// <summary>
        /// Typing in the email box clears the invalid-email error and shows the hint label again.
        /// </summary>
        private void txtEmailForgotten_KeyPress(object sender, KeyPressEventArgs e)
        {
            lblError_InvalidEmail.Text = "";
            lbl_EmailHint.Visible = true;
        }
        #region Main Menu Events
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the about dialog is swallowed, so the menu click never raises
                // an error.
                SysFramework.Tools.SysUtil.ShowAboutUs("About Us", "Complete_NEW_USB_BLocker", "©Prinovex Software", "Version : 3.8  ");
            }
            catch (Exception exp)
            {
            }
        }
        /// <summary>
        /// Opens the order page setting through the shell and does nothing when the setting is null
        /// or empty. Each GetSettingValue call reopens the config file.
        /// </summary>
        private void buyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(USBBlocker.GetSettingValue("PrinoVex_OrderPage")))
                {
                    System.Diagnostics.Process.Start(USBBlocker.GetSettingValue("PrinoVex_OrderPage"));
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Confirming exit kills every other process whose name starts with the product name; this
        /// one ends as its window closes. Declining cancels the close and keeps the form open.
        /// </summary>
        private void USBBlocker_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult objDResult = SysFramework.Tools.SysUtil.ShowAlert("Complete_NEW_USB_BLocker", "Are you sure you want to Exit?", Choice.YesNo, IconType.INFORMATION);
            if (DialogResult.Yes == objDResult)
            {
                foreach (System.Diagnostics.Process p in Process.GetProcesses())
                {
                    // The process id check stops this instance from killing itself. StartsWith
                    // matches any process whose name begins with the product name, including other
                    // copies.
                    if (p.ProcessName.StartsWith("Complete_NEW_USB_BLocker") && p.Id != Process.GetCurrentProcess().Id)
                    {
                        p.Kill();
                    }
                }
            }
            else
            {
                // Cancelling the event keeps the form open and the application running.
                e.Cancel = true;
            }
        }

        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(USBBlocker.GetSettingValue("UserHelpPageLink")))
                {
                    return;
                }
                System.Diagnostics.Process.Start(USBBlocker.GetSettingValue("UserHelpPageLink"));
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// After the user confirms, deletes PCF.xml from the folder of the executing assembly.
        /// Unlike the other menu handlers, failures here are logged through m_objLogFile.
        /// </summary>
        private void reActivateLisenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (SysFramework.Tools.SysUtil.ShowAlert("Complete_NEW_USB_BLocker", "Are you sure to delete your Trial File.", Choice.YesNo, IconType.INFORMATION) != DialogResult.Yes)
                {
                    return;
                }
                SysStartUpHelper.ValidateParameters.DeletePCFFile(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\PCF.xml");
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("reActivateLisenceToolStripMenuItem_Click() DeletePCFFile -" + exp);
            }

        }

       

        #endregion

        #region Helper Methods
        /// <summary>
        /// Opens the executable's config, protects the named section with the DPAPI provider if it
        /// is not already protected, and saves the whole file. ForceSave with Full mode makes the
        /// save write the section even when nothing else changed. Returns false on any exception,
        /// including a name missing from the file, where GetSection gives null.
        /// </summary>
        public static bool encryptConfigSection(string p_strSectName)
        {
            Configuration objCfg;
            ConfigurationSection objSect;

            try
            {
                objCfg =
                    ConfigurationManager.OpenExeConfiguration
                        (System.Windows.Forms.Application.ExecutablePath);

                objSect = objCfg.GetSection(p_strSectName);

                if (!objSect.SectionInformation.IsProtected)
                {
                    objSect.SectionInformation.ProtectSection
                        ("DataProtectionConfigurationProvider");

                    objSect.SectionInformation.ForceSave = true;
                    objCfg.Save(ConfigurationSaveMode.Full);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Unprotects the named section in memory only, since nothing is saved here, then stores
        /// the appSettings entries in the static m_keyValueCollection for GetSettingValue. Returns
        /// false on any exception, and m_keyValueCollection then keeps whatever value it had before
        /// the call.
        /// </summary>
        public static bool decryptConfigSection(string p_strSectName)
        {
            Configuration objCfg;
            ConfigurationSection objSect;
            try
            {
                objCfg = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);

                objSect = objCfg.GetSection(p_strSectName);

                if (objSect.SectionInformation.IsProtected)
                    objSect.SectionInformation.UnprotectSection();

                m_keyValueCollection = objCfg.AppSettings.Settings;

            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Returns the appSettings value for keyName, or null when the collection is empty, the key
        /// is absent or any step throws. A missing key makes the indexer return null, and reading
        /// .Value then throws into the empty catch. Each call can rewrite the config file on disk
        /// through encryptConfigSection.
        /// </summary>
        public static String GetSettingValue(string keyName)
        {
            String keyValue = null;
            try
            {
                // Resetting first means a failed decrypt leaves an empty collection, so the Count
                // check below returns null rather than values from an earlier call.
                m_keyValueCollection = new KeyValueConfigurationCollection();
                encryptConfigSection("AppSettingsCollection");
                decryptConfigSection("AppSettingsCollection");
                Configuration objCfg;
                ConfigurationSection objSect;
                objCfg = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);
                objSect = objCfg.GetSection("AppSettingsCollection");
                if (m_keyValueCollection.Count != 0)
                {
                    if (objSect.SectionInformation.IsProtected)
                        objSect.SectionInformation.UnprotectSection();
                    keyValue = m_keyValueCollection[keyName].Value;
                }
            }
            catch (Exception objException)
            {

            }
            finally
            {

            }
            return keyValue;
        }
        #endregion
        #region USB Event Fuctions

        /// <summary>
        /// Adds the combo's current selection to the allowed list. Contains compares items with
        /// object equality, so an item already in the list triggers the duplicate alert instead.
        /// </summary>
        private void BTN_Allow_Click(object sender, EventArgs e)
        {
            if (CMB_USBLISTS.SelectedItem == null || string.IsNullOrEmpty(CMB_USBLISTS.SelectedItem.ToString()))
            {
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Please select a USB ");
            }
            else
            {
                if (!listBox_ListOfUSB.Items.Contains(CMB_USBLISTS.SelectedItem))
                {
                    listBox_ListOfUSB.Items.Add(CMB_USBLISTS.SelectedItem);
                    btn_Remove.Enabled = true;
                    // The combo text is cleared only when the combo holds no items at all. Adding
                    // an item to the list does not remove it from the combo.
                    if (CMB_USBLISTS.Items.Count == 0)
                        CMB_USBLISTS.Text = string.Empty;
                }
                else
                {
                    PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Selected USB is already exists. ");
                }
            }
        }
        /// <summary>
        /// Stores the device id as a PendriveId element whose text is Base64 of the DPAPI-encrypted
        /// UTF-8 bytes. The ?. operator means nothing is appended when the document has no root
        /// element.
        /// </summary>
        private void AddPendriveId(XmlDocument xmlDoc, String pendriveId)
        {
            // Encrypt the pendriveId
            byte[] encryptedPendriveId = ProtectData
                (Encoding.UTF8.GetBytes(pendriveId));
            string base64EncryptedPendriveId =
                Convert.ToBase64String(encryptedPendriveId);

            // Create a new element to store the pendriveId
            XmlElement pendriveIdElement = xmlDoc.CreateElement("PendriveId");
            pendriveIdElement.InnerText = base64EncryptedPendriveId;

            // Append the node to the root element
            xmlDoc.DocumentElement?.AppendChild(pendriveIdElement);
        }
        /// <summary>
        /// LocalMachine scope lets any account on this machine decrypt the bytes, but they cannot
        /// be decrypted on another machine. No extra entropy is supplied.
        /// </summary>
        public static byte[] ProtectData(byte[] data)
        {
            // Encrypt the data
            return ProtectedData.Protect(data, null, DataProtectionScope.LocalMachine);
        }
        /// <summary>
        /// Looks for a PendriveId element whose deviceId attribute equals the given id. XPath 1.0
        /// string literals cannot escape quotes, so an id containing a single quote is built with
        /// concat. For example, a'b becomes concat('a', "'", 'b'). A null id takes the plain branch
        /// and becomes ''.
        /// </summary>
        private bool IsDeviceIdPresent(XmlDocument xmlDoc, string deviceId)
        {
            string deviceIdLiteral = (deviceId ?? string.Empty).Contains("'")
                ? "concat('" + deviceId.Replace("'", "', \"'\", '") + "')"
                : "'" + deviceId + "'";
            string xpath = $"//PendriveId[@deviceId={deviceIdLiteral}]";
            XmlNode deviceIdNode = xmlDoc.SelectSingleNode(xpath);
            return deviceIdNode != null;
        }

        /// <summary>
        /// Unchecking disables the allow panel and also empties the list and clears the combo text,
        /// so the entries chosen so far are lost.
        /// </summary>
        private void checkBox_Allow_Specific_USB_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Allow_Specific_USB.Checked)
            {
                CMB_USBLISTS.Enabled = true;
                BTN_Allow.Enabled = true;
                listBox_ListOfUSB.Enabled = true;
            }
            else
            {
                CMB_USBLISTS.Enabled = false;
                BTN_Allow.Enabled = false;
                listBox_ListOfUSB.Enabled = false;
                CMB_USBLISTS.Text = "";
                listBox_ListOfUSB.Items.Clear();
                btn_Remove.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the selected entry and disables the remove button once the list is empty. It
        /// shows an alert when nothing is selected.
        /// </summary>
        private void btn_Remove_Click(object sender, EventArgs e)
        {
            if (listBox_ListOfUSB.SelectedItem != null)
            {
                listBox_ListOfUSB.Items.Remove(listBox_ListOfUSB.SelectedItem);
                if (listBox_ListOfUSB.Items.Count == 0)
                    btn_Remove.Enabled = false;
            }
            else
            {
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Please select any item to remove.");
            }
        }
        #endregion
        #region UNBLOCK SPECIFIC USB
        /// <summary>
        /// Mirrors the allow panel for the block list. Unchecking clears the block list and
        /// disables its remove button.
        /// </summary>
        private void CHK_UnblockSpecific_CheckedChanged(object sender, EventArgs e)
        {
            if (CHK_UnblockSpecific.Checked)
            {
                cmb_BlockSpecificUSB.Enabled = true;
                btn_BAdd.Enabled = true;
                listBox_BlockSpecific.Enabled = true;
            }
            else
            {
                cmb_BlockSpecificUSB.Enabled = false;
                btn_BAdd.Enabled = false;
                listBox_BlockSpecific.Enabled = false;
                cmb_BlockSpecificUSB.Text = "";
                listBox_BlockSpecific.Items.Clear();
                btn_BRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Same add logic as BTN_Allow_Click, applied to the block combo and list, including the
        /// duplicate check by object equality.
        /// </summary>
        private void btn_BAdd_Click(object sender, EventArgs e)
        {
            if (cmb_BlockSpecificUSB.SelectedItem == null || string.IsNullOrEmpty(cmb_BlockSpecificUSB.SelectedItem.ToString()))
            {
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Please select a USB ");
            }
            else
            {
                if (!listBox_BlockSpecific.Items.Contains(cmb_BlockSpecificUSB.SelectedItem))
                {
                    listBox_BlockSpecific.Items.Add(cmb_BlockSpecificUSB.SelectedItem);
                    btn_BRemove.Enabled = true;
                    if (cmb_BlockSpecificUSB.Items.Count == 0)
                        cmb_BlockSpecificUSB.Text = string.Empty;
                }
                else
                {
                    PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Selected USB is already exists. ");
                }
            }
        }

        private void btn_BRemove_Click(object sender, EventArgs e)
        {
            if (listBox_BlockSpecific.SelectedItem != null)
            {
                listBox_BlockSpecific.Items.Remove(listBox_BlockSpecific.SelectedItem);
                if (listBox_BlockSpecific.Items.Count == 0)
                    btn_BRemove.Enabled = false;
            }
            else
            {
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "Please select any item to remove.");
            }
        }
        #endregion

        /// <summary>
        /// Marking every key press as handled stops typed text, so a device can only be chosen from
        /// the drop-down.
        /// </summary>
        private void CMB_USBLISTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Shows the chosen id in an alert each time the selected index becomes valid. A value of
        /// -1 means the selection was cleared, and then no alert is shown.
        /// </summary>
        private void CMB_USBLISTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CMB_USBLISTS.SelectedIndex >= 0)
            {
               string selectedUsb = CMB_USBLISTS.SelectedItem.ToString();
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "You Selected USB ID. " + selectedUsb);
            }
        }

        /// <summary>
        /// Sets the text colour back to the default window text colour whenever the list opens.
        /// </summary>
        private void CMB_USBLISTS_DropDown(object sender, EventArgs e)
        {
            CMB_USBLISTS.ForeColor = SystemColors.WindowText;        }

        private void cmb_BlockSpecificUSB_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmb_BlockSpecificUSB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_BlockSpecificUSB.SelectedIndex >= 0)
            {
                string selectedUsb = cmb_BlockSpecificUSB.SelectedItem.ToString();
                PrinoVex.Gadgets.Util.ShowAlert("Complete_NEW_USB_BLocker", "You Selected USB ID. " + selectedUsb);
            }
        }

        private void cmb_BlockSpecificUSB_DropDown(object sender, EventArgs e)
        {
            cmb_BlockSpecificUSB.ForeColor = SystemColors.WindowText;
        }

        /// <summary>
        /// Clicking an empty allowed list disables it. A later check of the allow checkbox enables
        /// it again.
        /// </summary>
        private void listBox_ListOfUSB_MouseClick(object sender, MouseEventArgs e)
        {
            if (listBox_ListOfUSB.Items.Count == 0)
            {
                listBox_ListOfUSB.Items.Clear();
                listBox_ListOfUSB.Enabled = false;
            }
        }

        /// <summary>
        /// Same behaviour as the allowed list: clicking an empty block list disables it until the
        /// block checkbox is checked again.
        /// </summary>
        private void listBox_BlockSpecific_MouseClick(object sender, MouseEventArgs e)
        {
            if (listBox_BlockSpecific.Items.Count == 0)
            {
                listBox_BlockSpecific.Items.Clear();
                listBox_BlockSpecific.Enabled = false;
            }
        }
    }
}
