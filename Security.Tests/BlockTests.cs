/*
 * Drives the main form through blocking, unblocking, the allowed and kept-blocked device lists,
 * tab changes, the password prompt and the trial rules, checking the state file after each. The
 * constructor gives every test the same machine: an accounts line pairing the current Windows
 * identity with machine-pass, two USB hubs of which only the first has a disk, partition and drive
 * letter linked to it, and a USBSTOR key for that disk. Open registers once and returns a shown
 * form. Block and Unblock answer the prompt with machine-pass and the registered Password1, then
 * press their button. StoredIds decodes the PendriveId entries the form saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Complete_New_USB_Blocker;
using DataProvider;
using Microsoft.Win32;
using SysStartUpHelper;
using Xunit;

namespace Security.Tests
{
    public class BlockTests : Workspace
    {
        /// <summary>
        /// The hub ids carry &amp;amp; because they are placed inside XML attribute text for
        /// Devices; EntryA and EntryB hold the same ids unescaped.
        /// </summary>
        private const string HubA = @"USB\VID_0781&amp;PID_5567\aaa111", HubB = @"USB\VID_0951&amp;PID_1666\BBB222";
        /// <summary>
        /// Each entry is a USBSTOR key name, '@', then the hub id; only the first hub has a
        /// matching USBSTOR key, so EntryB's name part is empty.
        /// </summary>
        private static readonly string EntryA = @"disk&ven_sandisk@USB\VID_0781&PID_5567\aaa111", EntryB = @"@USB\VID_0951&PID_1666\BBB222";

        public BlockTests()
        {
            // The line has the form identity:password, and machine-pass is what AnswerPrompt types
            // into the machine password box.
            File.WriteAllText(Path.Combine(Folder, "accounts"), WindowsIdentity.GetCurrent().Name + ":machine-pass\n");
            // PHYSICALDRIVE1 is linked to partition #0 and that partition to E:, and the disk's
            // PNP id ends in the first hub's serial, so only the first hub is a connected drive.
            Devices("<Win32_USBHub DeviceID=\"" + HubA + "\" Status=\"OK\" /><Win32_USBHub DeviceID=\"" + HubB + "\" Status=\"OK\" />"
                + "<Win32_DiskDrive DeviceID=\"\\\\.\\PHYSICALDRIVE1\" InterfaceType=\"USB\" Model=\"SanDisk Cruzer\" PNPDeviceID=\"USBSTOR\\DISK\\AAA111\" />"
                + "<Win32_DiskPartition DeviceID=\"Disk #1, Partition #0\" />"
                + "<Win32_LogicalDisk DeviceID=\"E:\" DriveType=\"2\" VolumeName=\"CRUZER\" />"
                + "<Win32_DiskDriveToDiskPartition Antecedent=\"\\\\.\\PHYSICALDRIVE1\" Dependent=\"Disk #1, Partition #0\" />"
                + "<Win32_LogicalDiskToPartition Antecedent=\"Disk #1, Partition #0\" Dependent=\"E:\" />");
            // Mono's registry keeps key names in lower case.
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Enum\USBSTOR\disk&ven_sandisk\aaa111&0").Close();
        }

        /// <summary>
        /// Gives the selected tab's name, which the tests compare with tabBlock, tabUnblock or
        /// tab_Registration.
        /// </summary>
        private static string Tab(USBBlocker form) => Ui.Get<TabControl>(form, "MainTabs").SelectedTab.Name;

        /// <summary>A registered install, opened as Main opens it.</summary>
        private static USBBlocker Open(string licence = LicenseTypeInfo.FullProduct)
        {
            // The database file named in LocalDBConnectionString is a relative path, so its
            // presence means a user was already registered here; the registering form is disposed
            // and a fresh one opened, as a relaunch would.
            if (!File.Exists("LicenseKeys.cs"))
            {
                var first = new USBBlocker("", licence, LicenseTypeInfo.NormalActivation);
                RegistrationTests.Register(first, "user@domain.com", "Password1");
                first.Dispose();
            }
            var form = new USBBlocker("", licence, LicenseTypeInfo.NormalActivation);
            form.Show();
            Ui.Pump(300);
            // Emptied after startup so each test asserts only on the texts its own steps produce.
            Ui.Alerts.Clear();
            return form;
        }

        /// <summary>
        /// Installs a handler that fills the prompt's machine and master password boxes and presses
        /// its check button.
        /// </summary>
        private static void AnswerPrompt(string machinePassword, string masterPassword)
        {
            Ui.Prompt = prompt =>
            {
                Ui.Get<TextBox>(prompt, "txtMachine_Pass").Text = machinePassword;
                Ui.Get<TextBox>(prompt, "txtValidationPass").Text = masterPassword;
                Ui.Click(prompt, "btnCheckPass_Click");
                // Where the check refused the input the prompt is still visible; closing it lets
                // the pending click return.
                if (prompt.Visible)
                {
                    prompt.Close();
                }
            };
        }

        /// <summary>
        /// Each PendriveId holds base64 of bytes protected at LocalMachine scope with no entropy;
        /// they are unprotected and read as UTF-8, in document order.
        /// </summary>
        private static List<string> StoredIds()
        {
            var state = new XmlDocument();
            state.Load(StateFile);
            return state.SelectNodes("/USBBlocker/PendriveId").Cast<XmlNode>()
                .Select(node => Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(node.InnerText), null, DataProtectionScope.LocalMachine))).ToList();
        }

        /// <summary>
        /// machine-pass matches the accounts file and Password1 the registration made in Open; the
        /// condition needs both the success text and the move to the unblock tab.
        /// </summary>
        private static void Block(USBBlocker form)
        {
            AnswerPrompt("machine-pass", "Password1");
            form.btnBlock.PerformClick();
            Ui.WaitFor(() => Ui.Alerts.Any(a => a.StartsWith("USB(s) blocked")) && Tab(form) == "tabUnblock");
        }

        private static void Unblock(USBBlocker form)
        {
            AnswerPrompt("machine-pass", "Password1");
            form.btnUnblock.PerformClick();
            Ui.WaitFor(() => Ui.Alerts.Contains("USB(s) unblocked successfully"));
        }

        /// <summary>
        /// Both licences block; the demo success text has a 7 between its two parts, the same seven
        /// days the trial test checks, and nothing is stored because no device was allowed.
        /// </summary>
        [Theory]
        [InlineData(LicenseTypeInfo.FullProduct)]
        [InlineData(LicenseTypeInfo.DemoVersion)]
        public void BlockSetsTheFlagBehindTheValidationPrompt(string licence)
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open(licence);
                Assert.Equal("tabBlock", Tab(form));
                Block(form);
                Assert.True(form.isBlockedPorts());
                Assert.Equal(licence == LicenseTypeInfo.DemoVersion ? Ui.Text("BLOCK_SUCESS") + "7" + Ui.Text("BLOCK_SUCESS_DEMO") : Ui.Text("BLOCK_SUCESS_FULL"), Ui.Alerts.Last());
                Assert.Empty(StoredIds());
            });
        }

        [Fact]
        public void BlockStoresTheDevicesAllowedFromTheConnectedList()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                var allow = Ui.Get<CheckBox>(form, "checkBox_Allow_Specific_USB");
                // Ticking, unticking and ticking again must still leave each connected device
                // listed exactly once.
                allow.Checked = true;
                allow.Checked = false;
                allow.Checked = true;
                // With the allow box ticked and nothing allowed yet, blocking stops at a single
                // warning.
                Ui.Click(form, "btnBlock_Click");
                Assert.Equal(new[] { Ui.Text("ALLOW_BLOCK_CLICK") }, Ui.Alerts);
                var devices = Ui.Get<ComboBox>(form, "CMB_USBLISTS");
                Assert.Equal(new[] { EntryA, EntryB }, devices.Items.Cast<string>());
                // Allowing with no selection, allowing the same device twice and removing with no
                // selection each give their own warning.
                Ui.Click(form, "BTN_Allow_Click");
                Assert.Equal("Please select a USB ", Ui.Alerts.Last());
                devices.SelectedIndex = 0;
                Ui.Click(form, "BTN_Allow_Click");
                Ui.Click(form, "BTN_Allow_Click");
                Assert.Equal("Selected USB is already exists. ", Ui.Alerts.Last());
                Ui.Click(form, "btn_Remove_Click");
                Assert.Equal("Please select any item to remove.", Ui.Alerts.Last());
                devices.SelectedIndex = 1;
                Ui.Click(form, "BTN_Allow_Click");
                var allowed = Ui.Get<ListBox>(form, "listBox_ListOfUSB");
                // Index 1 is EntryB, so only EntryA stays allowed.
                allowed.SelectedIndex = 1;
                Ui.Click(form, "btn_Remove_Click");
                Assert.Equal(new[] { EntryA }, allowed.Items.Cast<string>());

                Block(form);
                // Only the hub id after the '@' is stored.
                Assert.Equal(new[] { EntryA.Substring(EntryA.IndexOf('@') + 1) }, StoredIds());
            });
        }

        [Fact]
        public void UnblockClearsTheFlagBehindTheValidationPromptAndCanBlockAgain()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                Block(form);
                Ui.Alerts.Clear();
                Unblock(form);
                Assert.False(form.isBlockedPorts());
                // Unblocking returns to the block tab, and a second block checks that the form can
                // run the whole cycle again.
                Ui.WaitFor(() => Tab(form) == "tabBlock");
                Ui.Alerts.Clear();
                Block(form);
                Assert.True(form.isBlockedPorts());
            });
        }

        /// <summary>
        /// Runs the body while a reader shares the state file only for reading, as the service does, so
        /// that each save fails; Mono empties the file at such a save, so its text is put back after.
        /// </summary>
        private static void WhileSavesFail(Action body)
        {
            string kept = File.ReadAllText(StateFile);
            using (new FileStream(StateFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                body();
            }
            File.WriteAllText(StateFile, kept);
        }

        [Fact]
        public void BlockAndUnblockReportAFailedStepAndCanBeTriedAgain()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                // First failure: the state file cannot be saved.
                WhileSavesFail(() =>
                {
                    AnswerPrompt("machine-pass", "Password1");
                    form.btnBlock.PerformClick();
                    Ui.WaitFor(() => Ui.Alerts.Contains(Ui.Text("BLOCK_FAILED")));
                    // After a failed step the button stays usable and the tab does not change, so
                    // the block can be tried again.
                    Assert.True(form.btnBlock.Enabled);
                    Assert.Equal("tabBlock", Tab(form));
                });
                Assert.False(form.isBlockedPorts());
                // Mono cannot change the rights of the USB storage service's key, so the registry step fails.
                Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\USBSTOR").Close();
                // The finally removes the key even when the wait fails, so later steps see the
                // registry as before.
                try
                {
                    Ui.Alerts.Clear();
                    AnswerPrompt("machine-pass", "Password1");
                    form.btnBlock.PerformClick();
                    Ui.WaitFor(() => Ui.Alerts.Contains(Ui.Text("BLOCK_FAILED")));
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\USBSTOR");
                }
                Ui.Alerts.Clear();
                // With neither failure in place the block now succeeds.
                Block(form);
                Ui.Alerts.Clear();
                // Unblocking under a locked state file fails and leaves the flag set, as the next
                // assertion checks.
                WhileSavesFail(() =>
                {
                    AnswerPrompt("machine-pass", "Password1");
                    form.btnUnblock.PerformClick();
                    Ui.WaitFor(() => Ui.Alerts.Contains("USB(s) could not be unblocked"));
                    Assert.True(form.btnUnblock.Enabled);
                });
                Assert.True(form.isBlockedPorts());
                Unblock(form);
                Assert.False(form.isBlockedPorts());
            });
        }

        [Fact]
        public void UnblockStoresTheDevicesKeptBlocked()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                Ui.Get<CheckBox>(form, "checkBox_Allow_Specific_USB").Checked = true;
                // The condition holds once both hubs are offered.
                Ui.WaitFor(() => Ui.Get<ComboBox>(form, "CMB_USBLISTS").Items.Count == 2);
                Ui.Get<ComboBox>(form, "CMB_USBLISTS").SelectedIndex = 0;
                Ui.Click(form, "BTN_Allow_Click");
                Block(form);
                Ui.Alerts.Clear();
                var keep = Ui.Get<CheckBox>(form, "CHK_UnblockSpecific");
                // As on the block tab, repeated toggling must not duplicate the offered devices.
                keep.Checked = true;
                keep.Checked = false;
                keep.Checked = true;
                // With the specific box ticked and no device chosen, unblocking stops at this
                // single warning.
                form.btnUnblock.PerformClick();
                Assert.Equal(new[] { "Please add the USB id for Blocking" }, Ui.Alerts);
                var devices = Ui.Get<ComboBox>(form, "cmb_BlockSpecificUSB");
                Ui.WaitFor(() => devices.Items.Count == 2);
                // Index 1 is EntryB; after unblocking, its id without the leading '@' is the only
                // stored one, so while unblocked PendriveId holds the devices kept blocked rather
                // than the allowed ones.
                devices.SelectedIndex = 1;
                Ui.Click(form, "btn_BAdd_Click");
                Unblock(form);
                Assert.Equal(new[] { EntryB.Substring(1) }, StoredIds());
            });
        }

        [Fact]
        public void TabsFollowRegistrationAndBlockStateAndListTheStoredOrConnectedDevices()
        {
            Ui.Run(() =>
            {
                // This form is built before Open registers anyone, so choosing tabBlock must leave
                // the registration tab selected.
                var unregistered = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
                unregistered.Show();
                Ui.Get<TabControl>(unregistered, "MainTabs").SelectedTab = Ui.Get<TabPage>(unregistered, "tabBlock");
                Ui.Pump(200);
                Assert.Equal("tab_Registration", Tab(unregistered));
                unregistered.Dispose();

                USBBlocker form = Open();
                var tabs = Ui.Get<TabControl>(form, "MainTabs");
                // Leaving and re-entering the block tab makes it list the connected drive by its
                // disk drive Model.
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tab_Registration");
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tabBlock");
                Ui.Pump(200);
                Assert.Equal(new[] { "SanDisk Cruzer" }, Ui.Get<ListBox>(form, "listBox_ListOfUSB").Items.Cast<string>());
                Ui.Get<CheckBox>(form, "checkBox_Allow_Specific_USB").Checked = true;
                Ui.Get<ComboBox>(form, "CMB_USBLISTS").SelectedIndex = 0;
                Ui.Click(form, "BTN_Allow_Click");
                Block(form);
                Assert.Equal(new[] { EntryA.Substring(EntryA.IndexOf('@') + 1) }, StoredIds());
                form.Dispose();

                // Reopening while blocked lands on the unblock tab, which shows the allowed entry
                // with its USBSTOR name put back in front of the stored id.
                form = Open();
                Assert.Equal("tabUnblock", Tab(form));
                Assert.Equal(new[] { EntryA }, Ui.Get<ListBox>(form, "listBox_BlockSpecific").Items.Cast<string>());
                // With Block Specific USB ticked, the tab lists the allowed device in its own choices.
                Ui.Get<CheckBox>(form, "CHK_UnblockSpecific").Checked = true;
                tabs = Ui.Get<TabControl>(form, "MainTabs");
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tab_Registration");
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tabUnblock");
                Ui.Pump(200);
                // The allow combo of the block tab stays empty here.
                Assert.Empty(Ui.Get<ComboBox>(form, "CMB_USBLISTS").Items);
                Assert.Equal(new[] { EntryA, EntryB }, Ui.Get<ComboBox>(form, "cmb_BlockSpecificUSB").Items.Cast<string>());
                form.Dispose();

                // Without the state file the tabs still change, as unblocked.
                File.Delete(StateFile);
                form = Open();
                tabs = Ui.Get<TabControl>(form, "MainTabs");
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tab_Registration");
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tabUnblock");
                Assert.Equal("tabBlock", Tab(form));
            });
        }

        [Fact]
        public void ListsPartitionTheStoredEntriesByConnectionAndFlag()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                var state = new XmlDocument();
                foreach (bool blocked in new[] { false, true })
                {
                    // The BlockUSB element carries the flag; the loop writes the unblocked text
                    // first, then the blocked one.
                    state.LoadXml("<USBBlocker><BlockUSB>" + (blocked ? "a@E]" : "sS\\K\\") + "</BlockUSB></USBBlocker>");
                    // One id matches the first hub, unescaped; the other matches no connected
                    // device.
                    foreach (string id in new[] { @"USB\VID_0781&PID_5567\aaa111", @"USB\VID_0000&PID_0000\GONE33" })
                    {
                        XmlElement entry = state.CreateElement("PendriveId");
                        // Encoded as the form encodes its entries, the reverse of StoredIds.
                        entry.InnerText = Convert.ToBase64String(USBBlocker.ProtectData(Encoding.UTF8.GetBytes(id)));
                        state.DocumentElement.AppendChild(entry);
                    }
                    state.Save(StateFile);
                    string gone = @"@USB\VID_0000&PID_0000\GONE33";
                    // A connected stored id counts as allowed in both states and gets its USBSTOR
                    // name; a stored id with no connected device is listed as '@' plus the id,
                    // among the already blocked while the flag is clear and among the unblocked
                    // while it is set.
                    Assert.Equal(new[] { EntryA }, form.GetAllWhiteListedUSBs().Result);
                    Assert.Equal(blocked ? new string[0] : new[] { gone }, form.GetAllAlreadyBlockedUSBs().Result);
                    Assert.Equal(blocked ? new[] { gone } : new string[0], form.GetUnblockedUsbs().Result);
                }
            });
        }

        [Fact]
        public void ValidationPromptRefusesEmptyAndWrongPasswords()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open();
                // Built only to inspect its boxes; it is never shown.
                var shown = new ValidationPrompt();
                foreach (string box in new[] { "txtMachine_Pass", "txtValidationPass" })
                {
                    // Mono draws each character of a box as its document's password character; a multiline box has none.
                    object document = Ui.Get(Ui.Get<TextBox>(shown, box), "document");
                    Assert.Equal("*", document.GetType().GetProperty("PasswordChar", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(document));
                }
                // Each case leaves one box empty or wrong; the single expected warning names that
                // box, and the flag stays clear.
                foreach (var (machine, master, warning) in new[] {
                    ("", "Password1", "Please enter Password."),
                    ("machine-pass", "", "Please enter Master Password."),
                    ("wrong", "Password1", "Please enter Correct Password."),
                    ("machine-pass", "Wrong1234", "Please enter Correct Master Password.") })
                {
                    Ui.Alerts.Clear();
                    AnswerPrompt(machine, master);
                    Ui.Click(form, "btnBlock_Click");
                    Assert.Equal(new[] { warning }, Ui.Alerts);
                    Assert.False(form.isBlockedPorts());
                }
            });
        }

        [Fact]
        public void TrialRulesExpireAfterSevenDaysAndRefuseAFutureDate()
        {
            Ui.Run(() =>
            {
                USBBlocker form = Open(LicenseTypeInfo.DemoVersion);
                // Blocking first sets the flag, so the expiry below can be seen clearing it.
                Block(form);
                // Rewrites the start date in the single user row, encrypted as the form stores it
                // with its AES_Encrypt and DefaultPass.
                void TrialBegan(DateTime date)
                {
                    using (var context = new UserContext())
                    {
                        context.User.Single().Date_Time = form.AES_Encrypt(date.ToString(), form.DefaultPass);
                        context.SaveChanges();
                    }
                }
                // One minute short of seven days is still inside the trial and is not a wrong
                // date.
                TrialBegan(DateTime.Now.AddDays(-7).AddMinutes(1));
                Assert.False(form.Check7Days());
                Assert.False(form.isSystemDateWrong());
                // One minute past seven days expires the trial, which also clears the flag and the
                // stored ids.
                TrialBegan(DateTime.Now.AddDays(-7).AddMinutes(-1));
                Assert.True(form.Check7Days());
                Assert.False(form.isBlockedPorts());
                Assert.Empty(StoredIds());
                // A start date in the future counts as a wrong system date, and blocking then
                // stops with the INVALID_DATE text alone.
                TrialBegan(DateTime.Now.AddDays(1));
                Assert.True(form.isSystemDateWrong());
                Ui.Alerts.Clear();
                Ui.Click(form, "btnBlock_Click");
                Assert.Equal(new[] { Ui.Text("INVALID_DATE") }, Ui.Alerts);
            });
        }
    }
}
