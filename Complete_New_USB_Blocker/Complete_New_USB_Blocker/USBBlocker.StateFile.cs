/*
 * Records USB block and unblock state in an XML file and refreshes the form's device lists
 * afterwards. An unblock click opens the SQLite connection and shows a validation dialog. If the
 * dialog passes, ProcessUnblockingAsync loads the XML and writes the BlockUSB flag as the
 * encrypted text "False". It then removes the PendriveId entries, adds back ids from the list box
 * and saves. ProcessBlockingAsync edits the shared xmlDoc field instead of loading the file. The
 * post-operation helpers read the attached devices on a worker thread and update combo boxes on
 * the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using log4net;
using System.Timers;
using Complete_New_USB_Blocker.USBManager;
using System.Management;
using PrinoVex;
using PrinoVex.Gadgets;
using GadgetsProduct = PrinoVex.Gadgets.Util;
using Microsoft.Data.Sqlite;
using Graph = Microsoft.Graph;
using System.Threading.Tasks;
using Azure.Identity;

namespace Complete_New_USB_Blocker
{
    public partial class USBBlocker : Form
    {
        /// <summary>
        /// This is async void, so the caller continues at once and cannot await the device refresh.
        /// </summary>
        private async void StartPostBlockingOperation()
        {
            await Task.Run(() => PerformPostBlockingOperation());
        }
        private async void StartPostUnblockingOperation()
        {
            await Task.Run(() => PerformPostUnblockingOperation());
        }

        /// <summary>
        /// Devices are read on the worker thread, but controls are changed only through
        /// BeginInvoke, because WinForms controls belong to the thread that created them.
        /// </summary>
        private void PerformPostUnblockingOperation()
        {
            // Get all attached USB devices after blocking/unblocking
            var usbDevices = ObjUSBManagerService.GetAllUSBDevices();
            this.BeginInvoke(new Action(() =>
            {
                // Entries are only added, never removed, so a device unplugged since the last
                // refresh stays listed.
                foreach (var device in usbDevices)
                {
                    // Add the device if it is not already in the combo box
                    if (!cmb_BlockSpecificUSB.Items.Contains(device))
                    {
                        cmb_BlockSpecificUSB.Items.Add(device);
                    }
                }
                // Clear controls to update UI
                ClearControlsForUnBlock();
                UnSuscribeBW();
            }));
        }

        /// <summary>
        /// This follows the same pattern as the unblock refresh, but fills CMB_USBLISTS and has no
        /// unsubscribe step.
        /// </summary>
        private void PerformPostBlockingOperation()
        {
            // Get all attached USB devices after blocking/unblocking
            var usbDevices = ObjUSBManagerService.GetAllUSBDevices();
            this.BeginInvoke(new Action(() =>
            {
                foreach (var device in usbDevices)
                {
                    // Add the device if it is not already in the combo box
                    if (!CMB_USBLISTS.Items.Contains(device))
                    {
                        CMB_USBLISTS.Items.Add(device);
                    }
                }
                // Clear controls to update UI
                ClearControlsForBlock();
            }));

        }

        private void ShowGifPicturebox()
        {
            Gif_Picturebox.Visible = true;
            Gif_Picturebox.Enabled = true;
            // Refresh repaints the control at once instead of waiting for the next paint message.
            Gif_Picturebox.Refresh();
        }

        private async void btnUnblocking_ClickAsync(object sender, EventArgs e)
    {
        try
        {
            // With specific unblocking checked, an empty list would leave no ids to write back, so
            // the click stops here.
            if (CHK_UnblockSpecific.Checked && listBox_BlockSpecific.Items.Count == 0)
            {
                Util.ShowAlert("Info", "Please add the USB id for Blocking", Choice.OK);
                return;
            }

            // The connection is closed after a successful unblock, when the prompt is rejected,
            // and when an exception is caught.
            sqlite_conn.Open();
            m_objLogFile.Error("#########Unblocking#########");

            ValidationPrompt validationPrompt = await ShowValidationPrompt();

            // All three must hold: a prompt object, a true master-password status and
            // IsFormClosing set.
            if (validationPrompt != null && validationPrompt.MasterPass_Status && validationPrompt.IsFormClosing)
            {
                if (validationPrompt.Checkstatus)
                {
                    // Disabling the button stops a second click while the unblock runs. On success
                    // the Block button is enabled instead.
                    btnUnblock.Enabled = false;

                    await ProcessUnblockingAsync();

                    sqlite_conn.Close();

                    MainTabs.SelectedTab = tabBlock;
                    btnBlock.Enabled = true;

                    Util.ShowAlert("Info", "USB(s) unblocked successfully", Choice.OK);
                }
            }
            else
            {
                sqlite_conn.Close();
            }
        }
        catch (Exception ex)
        {
            // A failed unblock is reported, and the Unblock button is enabled again.
            m_objLogFile.Error("#########Unblocking#########" + ex.ToString());
            sqlite_conn.Close();
            btnUnblock.Enabled = true;
            Util.ShowAlert("Info", "USB(s) could not be unblocked", Choice.OK);
        }
    }

        private async Task ProcessUnblockingAsync()
        {
            XmlDocument xmlDoc = new XmlDocument();
            LoadXmlDocument(xmlDoc);

            XmlNode blockNode = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");
            // FirstChild is the element's text. Readers must decrypt it with the same
            // FixedData.keyString.
            blockNode.FirstChild.Value = EncryptString("False", FixedData.keyString);


            // Existing ids are cleared first, so only ids from the list box remain after the save.
            RemoveAllPendrives(xmlDoc);

            if (CHK_UnblockSpecific.Checked)
            {
                foreach (var item in listBox_BlockSpecific.Items)
                {
                    // The id is the text after the first '@'; for "Disk@ABC123" it is "ABC123".
                    // Entries without '@' are skipped.
                    int index = item.ToString().IndexOf('@');
                    if (index != -1)
                    {
                        string pendriveId = item.ToString().Substring(index + 1);
                        AddPendriveId(xmlDoc, pendriveId);
                    }
                }
            }
            // The file is written once, after the flag and every id have been changed.
            await SaveXmlDocument(xmlDoc);
            await Task.Run(() =>
            {
                DataProvider.UserContext context = new DataProvider.UserContext();
                string Default_Date = default(DateTime).ToString();
                // This looks up the first user whose Date_Time equals the string form of
                // default(DateTime).
                var userDetails = context.User.FirstOrDefault(t => t.Date_Time == Default_Date);
            });
        }

        /// <summary>
        /// This does not clear earlier PendriveId nodes. It saves after the flag and after each id,
        /// so a failure partway leaves the earlier ids on disk.
        /// </summary>
        private async Task ProcessBlockingAsync()
        {
            string pendriveId = string.Empty;
            XmlNode node = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");
            node.FirstChild.Value = EncryptString("True", FixedData.keyString);
            await SaveXmlDocument(xmlDoc);

            if (checkBox_Allow_Specific_USB.Checked)
            {
                foreach (var item in listBox_ListOfUSB.Items)
                {
                    int index = item.ToString().IndexOf('@');
                    if (index != -1)
                    {
                        pendriveId = item.ToString().Substring(index + 1);
                        AddPendriveId(xmlDoc, pendriveId);
                        await SaveXmlDocument(xmlDoc);
                    }
                }
            }
        }

        private async Task<ValidationPrompt> ShowValidationPrompt()
        {
            ValidationPrompt validationPrompt = new ValidationPrompt();
            // ShowDialog blocks until the dialog closes. The closed form is returned so the caller
            // can read its status properties.
            validationPrompt.ShowDialog();
            return validationPrompt;
        }

        private async Task SaveXmlDocument(XmlDocument xmlDoc)
        {
            // Saving is tried up to three times when it fails with an IOException. The loop stops
            // after the first save that succeeds; the third failure reaches the caller.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                   xmlDoc.Save(xmlFilePath);
                    break;
                }
                catch (IOException ex)
                {
                    if (i == 2)
                    {
                        throw;
                    }
                }
            }
        }
        private async void RemoveAllPendrives(XmlDocument xmlDoc)
        {// remove all pendrive ids
            // The path matches only PendriveId elements directly under the root USBBlocker
            // element.
            var ListForRemoval = xmlDoc.SelectNodes("/USBBlocker/PendriveId");
            foreach (XmlNode node in ListForRemoval)
            {
                // The null-conditional skips a node that has no parent.
                node.ParentNode?.RemoveChild(node);
            }

            // All removals happen before this first await, so they are finished when the
            // non-awaited call returns to ProcessUnblockingAsync.
            await Task.Delay(100);
        }
    }
}
